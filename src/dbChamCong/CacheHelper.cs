/*
 * Holds three static lookup caches: list entries keyed by enum and then by value, time windows
 * grouped per action, and door records keyed by code. ReloadCache fills them, and the static
 * constructor runs it on first use of the class. Lookups read only these caches, so database
 * changes show up only after another ReloadCache call. ReloadCache replaces all three dictionaries
 * before filling them, so a reader during a reload can see empty or partial caches.
 */
using ChamCong.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using ClassLibraryHelper;
using System.Runtime.CompilerServices;

namespace ChamCong.Database.dbChamCong
{
    public class CacheHelper
    {
        #region DanhMuc

        public static Dictionary<eDanhMuc, Dictionary<string, DanhMucEntity>> CacheDanhMuc { get; private set; }

        #endregion DanhMuc

        #region CaLamViec

        public static Dictionary<eCaLamViec_Action, HashSet<TimeCaLamViec>> CacheCaLamViec { get; private set; }

        #endregion CaLamViec

        #region CuaRaVao

        public static Dictionary<string, CuaRaVaoEntity> CacheCuaRaVao { get; private set; }

        #endregion CuaRaVao

        /// <summary>
        /// Returns true when all three caches are filled. Any exception is logged and yields false,
        /// leaving the caches as far as they got. Examples are a list key matching no eDanhMuc
        /// name, a duplicate value within one key, a duplicate door code, or a repository failure.
        /// </summary>
        public static bool ReloadCache()
        {
            try
            {
                #region DanhMuc

                CacheDanhMuc = new Dictionary<eDanhMuc, Dictionary<string, DanhMucEntity>>();
                CacheCaLamViec = new Dictionary<eCaLamViec_Action, HashSet<TimeCaLamViec>>();
                CacheCuaRaVao = new Dictionary<string, CuaRaVaoEntity>();
                var eStrings = new Dictionary<string, eDanhMuc>();

                foreach (eDanhMuc item in Enum.GetValues(typeof(eDanhMuc)))
                {
                    CacheDanhMuc.Add(item, new Dictionary<string, DanhMucEntity>());
                    eStrings.Add(item.ToString(), item);
                }

                var repo_DanhMuc = new DanhMucRepository();
                var listDanhMuc = repo_DanhMuc.GetListNotDelete();
                var grou_DanhMuc = listDanhMuc?.GroupBy(q => q.Key);

                foreach (var group in grou_DanhMuc)
                {
                    var cacheLst = CacheDanhMuc[eStrings[group.Key]];
                    foreach (var item in group)
                    {
                        cacheLst.Add(item.Value, item);
                    }
                }

                #endregion DanhMuc

                #region CaLamViec

                foreach (eCaLamViec_Action item in Enum.GetValues(typeof(eCaLamViec_Action)))
                {
                    CacheCaLamViec.Add(item, new HashSet<TimeCaLamViec>());
                }

                var repo_CaLamViec = new CaLamViecRepository();

                var listCaLamViec = repo_CaLamViec.GetListNotDelete(orderBy: " ORDER BY [Index] ");

                // Rows arrive sorted by Index, and each one adds one window per action, with NhaAn
                // taken from the BaoCom columns. TimeCaLamViec has no equality override, so the
                // HashSet keeps every added object.
                foreach (var item in listCaLamViec)
                {
                    CacheCaLamViec[eCaLamViec_Action.VaoLo].Add(new TimeCaLamViec { TimeStart = item.VaoLo_Start, TimeEnd = item.VaoLo_End, CaLamViecEntity = item });
                    CacheCaLamViec[eCaLamViec_Action.RaLo].Add(new TimeCaLamViec { TimeStart = item.RaLo_Start, TimeEnd = item.RaLo_End, CaLamViecEntity = item });

                    CacheCaLamViec[eCaLamViec_Action.LayDen].Add(new TimeCaLamViec { TimeStart = item.LayDen_Start, TimeEnd = item.LayDen_End, CaLamViecEntity = item });
                    CacheCaLamViec[eCaLamViec_Action.TraDen].Add(new TimeCaLamViec { TimeStart = item.TraDen_Start, TimeEnd = item.TraDen_End, CaLamViecEntity = item });

                    CacheCaLamViec[eCaLamViec_Action.NhaAn].Add(new TimeCaLamViec { TimeStart = item.BaoCom_Start, TimeEnd = item.BaoCom_End, CaLamViecEntity = item });
                }

                // Links each window to the window whose Index is one higher within the same
                // action, wrapping past the count back to 1. With Index 1, 2 and 3, the window at
                // 3 looks for 4, which exceeds 3, so it takes 1. This relies on Index running from
                // 1 to the row count. A missing match leaves the Next_ fields null, and a null
                // Index is only logged.
                foreach (var item in CacheCaLamViec)
                {
                    var lst = item.Value;
                    if (lst.Any())
                    {
                        foreach (var timeCaLamViec in item.Value)
                        {
                            var index_this = timeCaLamViec.CaLamViecEntity?.Index;
                            var index_next = index_this + 1;

                            if (index_next > lst.Count)
                            {
                                index_next = 1;
                            }

                            if (index_next.HasValue)
                            {
                                var item_next = lst.FirstOrDefault(q => q.CaLamViecEntity?.Index == index_next);

                                timeCaLamViec.Next_TimeStart = item_next?.TimeStart;
                                timeCaLamViec.Next_TimeEnd = item_next?.TimeEnd;
                            }
                            else
                            {
                                LogExtention.LogToFile($"index_next.HasValue = {index_next.HasValue}");
                            }
                        }
                    }
                    else
                    {
                        LogExtention.LogToFile($"ReloadCache action = {item} => lst.Count = {lst?.Count}.");
                    }
                }

                #endregion CaLamViec

                #region CuaRaVao

                var repo_CuaRaVao = new CuaRaVaoRepository();

                var listCuaRaVao = repo_CuaRaVao.GetListNotDelete();

                foreach (var item in listCuaRaVao)
                {
                    // Rows without a code are skipped because Dictionary.Add throws on a null key.
                    // A repeated code throws and ends the reload with false.
                    if (item.Code != null)
                    {
                        CacheCuaRaVao.Add(item.Code, item);
                    }
                }

                #endregion CuaRaVao

                return true;
            }
            catch (Exception ex)
            {
                LogExtention.LogToDebug(ex);
                LogExtention.LogToFile(ex);
            }

            return false;
        }

        /// <summary>
        /// Runs once before first member access. A failed reload is logged inside ReloadCache and
        /// does not stop the type from loading.
        /// </summary>
        static CacheHelper()
        {
            ReloadCache();
        }

        /// <summary>
        /// Returns the ID of the entry with this value under the given list. It returns 0, after
        /// logging, when no entry has the value. A null value makes the dictionary lookup throw.
        /// </summary>
        public static int GetDanhMucID(eDanhMuc danhMuc, string value)
        {
            var dic = CacheDanhMuc[danhMuc];

            if (dic.TryGetValue(value, out var danhMucEntity))
            {
                return danhMucEntity.ID;
            }
            else
            {
                LogExtention.LogToDebugAndFile($"CacheDanhMuc GetDanhMucID(eDanhMuc danhMuc = {danhMuc}, string value = {value}) return false");
                return 0;
            }
        }

        /// <summary>
        /// Maps a door code to VaoLo when its IsCheckIn is true, and to RaLo when it is false or
        /// null. An unknown code is logged and thrown.
        /// </summary>
        public static eCaLamViec_Action GetActionCaLamViec(string codeCua)
        {
            if (CacheCuaRaVao.TryGetValue(codeCua, out var item))
            {
                return ((item.IsCheckIn == true) ? eCaLamViec_Action.VaoLo : eCaLamViec_Action.RaLo);
            }
            else
            {
                var s = "not found key = " + codeCua + " in CacheViTri";
                LogExtention.LogToDebugAndFile(s);
                throw new Exception(s);
            }
        }

        /// <summary>
        /// Picks the window for a time of day. VaoLo, LayDen and NhaAn take the latest window
        /// starting at or before the time. RaLo and TraDen take the earliest window ending at or
        /// after it. Null bounds never satisfy these comparisons, and the result may be null.
        /// </summary>
        public static TimeCaLamViec GetCaLamViec(eCaLamViec_Action caLamViec_Action, TimeSpan time)
        {
            var lst = CacheCaLamViec[caLamViec_Action];
            bool? isCheckIn;
            switch (caLamViec_Action)
            {
                case eCaLamViec_Action.VaoLo:
                case eCaLamViec_Action.LayDen:
                    isCheckIn = true;
                    break;
                case eCaLamViec_Action.RaLo:
                case eCaLamViec_Action.TraDen:
                    isCheckIn = false;
                    break;
                case eCaLamViec_Action.NhaAn:
                    isCheckIn = null;
                    break;

                default:
                    throw new NotSupportedExceptionHelper(caLamViec_Action);
            }

            TimeCaLamViec item = null;

            if (isCheckIn != false)
            {
                // Take windows 06:00–14:00, 14:00–22:00 and 22:00–06:00. A time of 15:00 gives
                // 14:00–22:00. A time of 03:00 is before every start, so it falls through to the
                // window whose end is earlier than its start.
                item = lst.Where(q => q.TimeStart <= time).OrderByDescending(q => q.TimeStart)?.FirstOrDefault();
                if (item == null)
                {
                    item = lst.FirstOrDefault(q => q.TimeEnd < q.TimeStart);
                }
            }
            else
            {
                // With the same windows, 13:00 gives 06:00–14:00 and 05:00 gives 22:00–06:00. A
                // time of 23:00 is after every end, so the window crossing midnight is used, and
                // failing that a window ending at exactly zero.
                item = lst.Where(q => time <= q.TimeEnd).OrderBy(q => q.TimeEnd)?.FirstOrDefault();
                if (item == null)
                {
                    item = lst.Where(q => q.TimeEnd < q.TimeStart)?.FirstOrDefault();
                    if (item == null)
                    {
                        item = lst.FirstOrDefault(q => q.TimeEnd == default(TimeSpan));
                    }
                }
            }

            LogExtention.AssertToFile(item == null, $"eCaLamViec_Action = {caLamViec_Action}, TimeSpan = {time}, isCheckIn = {isCheckIn} return null");
            return item;
        }

        /// <summary>
        /// Returns the window for the moment's time, and through date the day the moment counts
        /// toward. That day is the moment's calendar day at the start of the CA1 window, moved back
        /// a day when another window is chosen before CA1 starts. With CA1 at 06:00, a 02:00 scan
        /// matched elsewhere gives the previous day at 06:00. The method throws when CA1 is
        /// missing, when its start is null, or when no window matches.
        /// </summary>
        public static TimeCaLamViec GetCaLamViec(eCaLamViec_Action caLamViec_Action, DateTime dateTime_now, out DateTime date)
        {
            var time_now = dateTime_now.OnlyTime();

            var caLamViec_Item_NEW = GetCaLamViec(caLamViec_Action, time_now);

            var caLamViec_item_Ca1 = CacheCaLamViec[caLamViec_Action].FirstOrDefault(q => q.CaLamViecEntity.Code == "CA1");
            if (caLamViec_item_Ca1 == null)
            {
                throw new Exception("Dữ liệu ca làm việc == null hoặc ko có Code = CA1.");
            }

            date = new DateTime(dateTime_now.Year, dateTime_now.Month, dateTime_now.Day, caLamViec_item_Ca1.TimeStart.Value.Hours, caLamViec_item_Ca1.TimeStart.Value.Minutes, caLamViec_item_Ca1.TimeStart.Value.Seconds);

            if (caLamViec_Item_NEW.CaLamViecEntity.Code != "CA1" && time_now < caLamViec_item_Ca1.TimeStart)
            {
                date = date.AddDays(-1);
            }
            return caLamViec_Item_NEW;
        }
    }

    /// <summary>
    /// One window of one action, plus the bounds of the window with the next Index, which only
    /// ReloadCache fills.
    /// </summary>
    public class TimeCaLamViec
    {
        public TimeSpan? TimeStart { get; set; }
        public TimeSpan? TimeEnd { get; set; }

        public TimeSpan? Next_TimeStart { get; set; }
        public TimeSpan? Next_TimeEnd { get; set; }

        public CaLamViecEntity CaLamViecEntity { get; set; }
    }
}

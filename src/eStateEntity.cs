/*
 * Entity states are stored as a byte: Delete is 0, Active is 1 and Unactive is 2.
 */
namespace ChamCong.Database
{
    public enum eStateEntity : byte
    {
        Unactive = 2,
        Delete = 0,
        Active = 1
        
    }
}

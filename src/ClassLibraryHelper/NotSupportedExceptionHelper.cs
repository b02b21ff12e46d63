using System;

namespace ClassLibraryHelper
{
    /// <summary>
    /// Thrown for a value that a switch does not support.
    /// </summary>
    public class NotSupportedExceptionHelper : NotSupportedException
    {
        public NotSupportedExceptionHelper(object value)
            : base($"{value?.GetType().Name} = {value} is not supported.")
        {
        }
    }
}

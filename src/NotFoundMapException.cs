/*
 * Exception type that only passes its message to the base Exception.
 */
using System;

namespace InteractiveMap
{
    public class NotFoundMapException : Exception
    {
        public NotFoundMapException(string message)
            : base(message)
        {
        }
    }
}

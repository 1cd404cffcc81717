/*
 * Exception that always carries a message and an inner exception.
 */
using System;

namespace DraviTix.Core.Exceptions
{
    public class BaseException : Exception
    {
        public BaseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

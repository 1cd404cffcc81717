/*
 * Returns a BaseException unchanged and wraps any other exception in a GenericException.
 */
using System;
using DraviTix.Core.Exceptions;

namespace DraviTix.Core.Extensions
{
    public static class ExceptionExtensions
    {
        public static BaseException GetHandleableException(this Exception ex) =>
            ex as BaseException ?? new GenericException(ex);
    }
}

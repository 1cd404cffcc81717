/*
 * Wraps an exception that is not a BaseException, giving it the generic translated message.
 */
using System;
using DraviTix.Core.Translations;

namespace DraviTix.Core.Exceptions
{
    public class GenericException : BaseException
    {
        public GenericException(Exception unhandlableException) : base(Words.GenericException, unhandlableException)
        {
        }
    }
}

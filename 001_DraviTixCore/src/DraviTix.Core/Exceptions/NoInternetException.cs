/*
 * A BaseException carrying the translated no-internet message and no inner exception.
 */
using DraviTix.Core.Translations;

namespace DraviTix.Core.Exceptions
{
    public class NoInternetException : BaseException
    {
        public NoInternetException() : base(Words.NoInternetException, null)
        { }
    }
}

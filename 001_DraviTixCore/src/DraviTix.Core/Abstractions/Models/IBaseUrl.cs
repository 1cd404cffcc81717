/*
 * Supplies one string through Get; what it holds depends on the implementation.
 */
namespace DraviTix.Core.Abstractions.Models
{
    public interface IBaseUrl
    {
        string Get();
    }
}

/*
 * Declares a contract that turns one HTML string into a text string.
 */
namespace DraviTix.Core.DependencyServiceInterface
{
    public interface IHtmlConverter
    {
        string GetText(string Html);
    }
}

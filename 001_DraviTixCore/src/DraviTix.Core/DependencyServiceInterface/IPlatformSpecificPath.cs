/*
 * Declares a contract exposing a single read-only PlatformPath string.
 */
namespace DraviTix.Core.DependencyServiceInterface
{
    public interface IPlatformSpecificPath
    {
        string PlatformPath { get; }
    }
}

/*
 * String store keyed by name: Save writes a value and Get reads one back.
 */
namespace DraviTix.Core.Abstractions.Services
{
    public interface ILocalStrings
    {
        string Get(string key);
        void Save(string key, string value);
    }
}

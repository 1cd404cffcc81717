/*
 * Immutable name/value pair for one query-string entry; subclasses fix the name.
 */
namespace DraviTix.Core.Clients.Parameters
{
    public abstract class BaseParameter
    {
        public string Name { get; }
        public string Value { get; }

        protected BaseParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}

/*
 * A BaseParameter that passes any name and value straight to the base constructor.
 */
namespace DraviTix.Core.Clients.Parameters
{
    public class DynamicParameter : BaseParameter
    {
        public DynamicParameter(string name, string value) : base(name, value)
        {
        }
    }
}

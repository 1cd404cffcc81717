/*
 * Marks a property or field with an integer resource id that can be read through reflection.
 */
using System;

namespace DraviTix.Droid.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    class MapControlAttribute : Attribute
    {
        public int Resource { get; }

        public MapControlAttribute(int resource) => Resource = resource;
    }
}

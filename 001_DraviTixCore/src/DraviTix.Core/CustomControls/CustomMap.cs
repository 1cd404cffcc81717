/*
 * A Xamarin.Forms Maps Map subclass that adds no members of its own.
 */
using Xamarin.Forms.Maps;

namespace DraviTix.Core.CustomControls
{
    public class CustomMap : Map
    {
    }
}

// Stands in for Xamarin.Facebook: the app imports the namespace and calls nothing in it.
namespace Xamarin.Facebook
{
    static class Imported { }
}

// Stands in for the Xamarin.Forms and FFImageLoading namespaces until the Forms stand-in fills them (delete then).
namespace Xamarin.Forms { class Placeholder { } }
namespace FFImageLoading.Forms { class Placeholder { } }

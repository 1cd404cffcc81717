/*
 * Keeps the path given to the constructor. Once the base class has mapped ImageInner, it stores
 * that path on the view and loads it as a local file if one exists there, else as a URL.
 */
using Android.OS;
using Android.Views;
using DraviTix.Droid.Attributes;
using DraviTix.Droid.CustomViews;
using DraviTix.Droid.Extensions;

namespace DraviTix.Droid.Fragments.InnerFragments
{
    // One photo of the facility detail's pager.
    class CatalogDetailImageFragment : BestBaseFragment
    {
        [MapControl(Resource.Id.ImageInner)]
        private MyImageViewAsync ImageInner;

        private string imageUrl;

        protected override int LayoutResource => Resource.Layout.itemCatalogDetailImage;

        public CatalogDetailImageFragment(string imageUrl)
        {
            this.imageUrl = imageUrl;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ImageInner.Url = imageUrl;
            ImageInner.LoadFromFileOrUrl(imageUrl);
        }
    }
}

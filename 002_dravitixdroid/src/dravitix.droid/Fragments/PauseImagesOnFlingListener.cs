/*
 * Pauses FFImageLoading image work whenever a RecyclerView fling begins.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using FFImageLoading;

namespace DraviTix.Droid.Fragments
{
    class PauseImagesOnFlingListener : RecyclerView.OnFlingListener
    {
        public override bool OnFling(int velocityX, int velocityY)
        {
            ImageService.Instance.SetPauseWork(true);
            // Returning false leaves the fling to RecyclerView's default scrolling.
            return false;
        }
    }
}

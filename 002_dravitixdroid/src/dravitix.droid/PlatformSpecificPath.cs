/*
 * Gives the absolute path of the app's private internal files directory.
 */
using Android.App;
using DraviTix.Core.DependencyServiceInterface;

namespace DraviTix.Droid
{
	class PlatformSpecificPath : IPlatformSpecificPath
	{
		public string PlatformPath
		{
			get { return Application.Context.FilesDir.AbsolutePath; }
		}
	}
}

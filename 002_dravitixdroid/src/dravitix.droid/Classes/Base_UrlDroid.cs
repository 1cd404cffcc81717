/*
 * Returns the fixed base address under which the Android app's packaged asset files are read.
 */
using DraviTix.Core.Translations;

namespace DraviTix.Droid
{
	class Base_UrlDroid: DraviTix.Core.Abstractions.Models.IBaseUrl
	{
		public string Get()
		{
			return "file:///android_asset/";
		}

	}

}

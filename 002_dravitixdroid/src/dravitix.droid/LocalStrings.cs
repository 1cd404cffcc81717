/*
 * Keeps strings in the app's default shared preferences: Get gives null for a missing key, and
 * Save writes to disk in the background through Apply.
 */
using Android.App;
using Android.Preferences;
using DraviTix.Core.Abstractions.Services;

namespace DraviTix.Droid
{
	class LocalStrings : ILocalStrings
	{
		public string Get(string key)
		{
			return PreferenceManager.GetDefaultSharedPreferences(Application.Context).GetString(key, null);
		}

		public void Save(string key, string value)
		{
			PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit().PutString(key, value).Apply();
		}
	}
}

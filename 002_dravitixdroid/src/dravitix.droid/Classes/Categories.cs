/*
 * Maps a category id to a pair of colours, falling back to a fixed default pair for ids it does
 * not know. The static constructor fills the lookup table once, before the first GetColours call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;

namespace DraviTix.Droid
{
	static class Categories
	{
		/// <summary>
		/// Each entry holds two colours and, in Item3, the category id they belong to.
		/// </summary>
		static List<System.Tuple<Color, Color, int>> allCategories;
		static Categories()
		{
			allCategories = new List<Tuple<Color, Color, int>>();
			allCategories.Add(new Tuple<Color, Color, int>(new Color(26, 79, 47), new Color(24, 191, 91), 39));
			allCategories.Add(new Tuple<Color, Color, int>(new Color(93, 41, 89), new Color(193, 62, 182), 34));
			allCategories.Add(new Tuple<Color, Color, int>(new Color(32, 103, 145), new Color(87, 171, 219), 40));
			allCategories.Add(new Tuple<Color, Color, int>(new Color(0, 68, 59), new Color(0, 196, 170), 37));
			allCategories.Add(new Tuple<Color, Color, int>(new Color(160, 49, 2), new Color(221, 108, 88), 36));
			allCategories.Add(new Tuple<Color, Color, int>(new Color(28, 56, 104), new Color(65, 114, 193), 38));
			allCategories.Add(new Tuple<Color, Color, int>(new Color(191, 116, 42), new Color(221, 154, 86), 41));
		}

		/// <summary>
		/// Returns the colours of the first entry whose Item3 equals Category. For example, 40
		/// gives (32,103,145) and (87,171,219), while an id missing from the table, such as 99,
		/// gets the default (125,128,132) and (197,200,204). The default tuple's own id is dropped
		/// from the result.
		/// </summary>
		public static Tuple<Color, Color> GetColours(int Category)
		{
			Tuple<Color, Color, int> response = new Tuple<Color, Color, int>(new Color(125, 128, 132), new Color(197, 200, 204), 41);
			try
			{
				response = allCategories.Where(x => x.Item3 == Category).FirstOrDefault() ?? response;
			}
			catch (System.Exception)
			{
				return new Tuple<Color, Color>(new Color(125, 128, 132), new Color(197, 200, 204));
			}
			return new Tuple<Color, Color>(response.Item1, response.Item2);
		}
	}
}

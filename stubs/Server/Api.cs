// Part of the stand-in of the remote servers: the JSON API at http://dravitix.example/api/<path>?lang=en|ka|ru&...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;

namespace DraviTix.Server
{
	static class Api
	{
		static readonly string[] Files = { "all/news", "all/reasons", "all/catalog", "catalog/places-regions", "catalog/categories", "events/categories", "events/cities" };

		// Keys of the catalog data that only the facility pages show.
		static readonly string[] PageKeys = { "Images", "Services" };

		public static (string, string) Answer(string path, IQueryCollection query)
		{
			var lang = Data.Language(query["lang"]);
			JsonNode body;
			if (path == "all/events")
				body = new JsonObject { ["Data"] = new JsonArray(Events(lang, Day(query["from"]), Day(query["to"])).ToArray()) };
			else if (path == "search")
				body = Search(query["q"].ToString(), lang);
			else if (Files.Contains(path))
			{
				body = Data.Get(path.Replace('/', '-'), lang);
				foreach (var facility in body["Facilities"]?.AsArray() ?? new JsonArray())
					foreach (var key in PageKeys)
						facility.AsObject().Remove(key);
			}
			else
				return ("text/plain", null);
			return ("application/json", Data.Json(body));
		}

		static DateTime? Day(string value) =>
			DateTime.TryParseExact(value, "yyyy-M-d", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day) ? day : null;

		// Events are stored with dates "<days from today> <HH:mm>" and served dated from today, with the local offset;
		// from/to keep the events that are on between those days.
		public static IEnumerable<JsonObject> Events(string lang, DateTime? from = null, DateTime? to = null)
		{
			foreach (var item in Data.List("all-events", lang))
			{
				foreach (var key in new[] { "StartedAt", "EndedAt", "CreatedAt", "UpdatedAt" })
					if (item[key] != null)
						item[key] = Dated((string)item[key]).ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
				var started = DateTimeOffset.Parse((string)item["StartedAt"]).Date;
				var ended = item["EndedAt"] == null ? started : DateTimeOffset.Parse((string)item["EndedAt"]).Date;
				if ((from == null || ended >= from) && (to == null || started <= to))
					yield return item;
			}
		}

		static DateTimeOffset Dated(string stored)
		{
			var parts = stored.Split(' ');
			return new DateTimeOffset(DateTime.Today.AddDays(int.Parse(parts[0])) + TimeSpan.Parse(parts[1], CultureInfo.InvariantCulture));
		}

		// Finds q (case-insensitive) in the titles (ByTitle) or else in the texts (ByContent) of the news, events and catalog.
		static JsonObject Search(string q, string lang)
		{
			var news = Data.List("all-news", lang);
			var events = Events(lang).ToList();
			var catalog = Data.List("all-catalog", lang);
			return new JsonObject
			{
				["Data"] = new JsonObject
				{
					["News"] = Group(news, q, x => (string)x["Summary"] + " " + x["Text"], (x, inTitle) => new JsonObject
					{
						["Id"] = Copy(x, "Id"), ["Title"] = Copy(x, "Title"), ["Url"] = $"{lang}/news/{x["Slug"]}",
						["Text"] = Copy(x, "Text"), ["Image"] = Copy(x, "Img"), ["InTitle"] = inTitle, ["Summary"] = Copy(x, "Summary"),
						["News"] = new JsonObject { ["Active"] = x["Active"].ToString() }
					}),
					["Events"] = Group(events, q, x => (string)x["Summary"] + " " + x["Location"], (x, inTitle) => new JsonObject
					{
						["Id"] = Copy(x, "Id"), ["Title"] = Copy(x, "Title"), ["Image"] = Copy(x, "Image"),
						["Url"] = $"{lang}/events/{x["Slug"]}", ["InTitle"] = inTitle,
						["Event"] = new JsonObject
						{
							["Active"] = Copy(x, "Active"), ["Price"] = Copy(x, "Price"), ["CreatedAt"] = Copy(x, "CreatedAt"),
							["EndedAt"] = Copy(x, "EndedAt"), ["StartedAt"] = Copy(x, "StartedAt"), ["UpdatedAt"] = Copy(x, "UpdatedAt")
						}
					}),
					["Catalog"] = Group(catalog, q, x => (string)x["Address"] + " " + x["OtherServices"], (x, inTitle) => new JsonObject
					{
						["Title"] = Copy(x, "Title"), ["Image"] = Copy(x, "Image"), ["Address"] = Copy(x, "Address"),
						["OtherServices"] = Copy(x, "OtherServices"), ["Price"] = Copy(x, "Price"),
						["Facility"] = new JsonObject
						{
							["Id"] = Copy(x, "Id"), ["Active"] = Copy(x, "Active"), ["Phone"] = Copy(x, "Phone"), ["Website"] = Copy(x, "Website"),
							["Email"] = Copy(x, "Email"), ["Tripadvisor"] = Copy(x, "Tripadvisor"), ["Social"] = Copy(x, "Social"),
							["Slug"] = Copy(x, "Slug"), ["Recommended"] = Copy(x, "Recommended"),
							["Coordinates"] = new JsonObject { ["Lat"] = Number(x["Coordinates"]?["Lat"]), ["Lng"] = Number(x["Coordinates"]?["Lng"]) }
						}
					})
				}
			};
		}

		static JsonObject Group(IEnumerable<JsonObject> items, string q, Func<JsonObject, string> content, Func<JsonObject, bool, JsonObject> result)
		{
			bool Has(string text) => Regex.Replace(text ?? "", "<[^>]*>", " ").Contains(q, StringComparison.OrdinalIgnoreCase);
			var byTitle = items.Where(x => Has((string)x["Title"])).ToList();
			return new JsonObject
			{
				["ByTitle"] = new JsonArray(byTitle.Select(x => result(x, true)).ToArray()),
				["ByContent"] = new JsonArray(items.Except(byTitle).Where(x => Has(content(x))).Select(x => result(x, false)).ToArray())
			};
		}

		static JsonNode Copy(JsonObject item, string key) => item[key]?.DeepClone();

		static JsonNode Number(JsonNode text) =>
			double.TryParse((string)text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? JsonValue.Create(value) : null;
	}
}

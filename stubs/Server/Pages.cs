// Part of the stand-in of the remote servers: the web pages the app scrapes, made from the data, each shaped as its reader walks it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace DraviTix.Server
{
	static class Pages
	{
		public static string Answer(string host, string[] path)
		{
			if (path.Length < 2 || !Data.Languages.Contains(path[0]))
				return null;
			var lang = path[0];
			var slug = string.Join("/", path.Skip(2));
			return (host, path[1], slug) switch
			{
				("dravitix.example" or "city-guide.example", "news", _) => Post(Data.Find("all-news", lang, slug), "Img", "Text"),
				("dravitix.example" or "city-guide.example", "events", _) => Post(Data.Find("all-events", lang, slug), "Image", "Summary"),
				("city-guide.example" or "tourist-catalog.example", "catalog", _) => Catalog(Data.Find("all-catalog", lang, slug), lang),
				("city-guide.example", "type-of-tourism", "") => Tourism(lang),
				("city-guide.example", "top-facts", "") => TopFacts(lang),
				("travel-portal.example", "rogor-camoxvidet", "") => HowToGet(lang),
				("city-guide.example", "type-of-tourism" or "top-facts", _) or ("travel-portal.example", "rogor-camoxvidet", _)
					=> Post(Data.Find(path[1], lang, slug), "Image", "Body"),
				("visitor-guide.example", _, _) => Post(Data.Find("menu-pages", lang, string.Join("/", path.Skip(1))), "Image", "Body"),
				_ => null
			};
		}

		static string Page(string title, string content) =>
			$"<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>{WebUtility.HtmlEncode(title)}</title>\n</head>\n<body>\n{content}\n</body>\n</html>";

		// An element with its children, each child after a line break (the whitespace text nodes the readers step over).
		static string E(string tag, string attributes, IEnumerable<string> children) =>
			$"<{tag} {attributes}>" + string.Concat(children.Select(x => "\n" + x)) + $"\n</{tag}>";

		static string E(string tag, string attributes, params string[] children) => E(tag, attributes, (IEnumerable<string>)children);

		// The page read by WebPostService: h1 title, main image, optional slider, body.
		static string Post(JsonObject item, string image, string body)
		{
			if (item == null)
				return null;
			var title = (string)item["Title"];
			var slider = item["Images"] is JsonArray images
				? E("div", "class=\"post-slider\"", images.Select(x => $"<img src=\"{x}\">"))
				: "";
			return Page(title, E("article", "class=\"post\"", $"<h1>{WebUtility.HtmlEncode(title)}</h1>",
				$"<img class=\"post-image\" src=\"{item[image]}\">", slider, $"<div class=\"post-body\">{item[body]}</div>"));
		}

		// Read by CatalogImagesService (photos in catalog-item) and HotelServicesService (services in tab-content).
		static string Catalog(JsonObject facility, string lang)
		{
			if (facility == null)
				return null;
			var services = Data.Get("hotel-services", lang);
			var photos = (facility["Images"]?.AsArray() ?? new JsonArray()).Select(x => $"<img class=\"photo\" src=\"{x}\">");
			var items = (facility["Services"]?.AsArray() ?? new JsonArray()).Select(x => services[(string)x]).Select(x =>
				E("div", "class=\"service\"", E("span", "class=\"icon\"", $"<img src=\"{x["Icon"]}\">"), (string)x["Title"]));
			return Page((string)facility["Title"], E("div", "class=\"catalog-item\"",
					E("div", "class=\"gallery\"", E("div", "class=\"slides\"", photos)),
					$"<h2>{facility["Title"]}</h2>", $"<p>{facility["Address"]}</p>", $"<div class=\"about\">{facility["OtherServices"]}</div>")
				+ "\n" + E("div", "class=\"tab-content\"", E("div", "class=\"tab-pane\"", E("div", "class=\"services\"", items))));
		}

		// Read by TourismService: rows of two columns, each a link with image and caption.
		static string Tourism(string lang)
		{
			var columns = Data.List("type-of-tourism", lang).Select(x => E("div", "class=\"col\"",
				E("a", $"href=\"http://city-guide.example/{lang}/type-of-tourism/{x["Slug"]}\"", $"<img class=\"cover\" src=\"{x["Image"]}\">",
					E("div", "class=\"caption\"", $"<h3>{x["Title"]}</h3>")))).ToList();
			var rows = columns.Chunk(2).Select(x => E("div", "class=\"row\"", x));
			return Page("Types of tourism", E("div", "class=\"row-7-5\"", rows));
		}

		// Read by TopFactService: the first two in the slider block, the others in small containers of two.
		static string TopFacts(string lang)
		{
			var items = Data.List("top-facts", lang).Select(x => E("a", $"href=\"http://city-guide.example/{lang}/top-facts/{x["Slug"]}\"",
				$"<img class=\"cover\" src=\"{x["Image"]}\">", "<span class=\"shade\"></span>", E("div", "class=\"caption\"", $"<h3>{x["Title"]}</h3>"))).ToList();
			var slider = E("div", "class=\"top-facts__slider-block\"", E("div", "class=\"top-facts__slides\"", items.Take(2)));
			var small = items.Skip(2).Chunk(2).Select(x => E("div", "class=\"top-facts__small-container\"", x));
			return Page("Top facts", E("div", "class=\"top-facts\"", small.Prepend(slider)));
		}

		// Read by HowToGetService: items in #how_to_get, each a link with image and title.
		static string HowToGet(string lang)
		{
			var items = Data.List("rogor-camoxvidet", lang).Select(x => E("div", "class=\"item\"",
				E("a", $"href=\"http://travel-portal.example/{lang}/rogor-camoxvidet/{x["Slug"]}\"", $"<img class=\"cover\" src=\"{x["Image"]}\">", $"<h3>{x["Title"]}</h3>")));
			return Page("How to get", E("div", "id=\"how_to_get\"", items));
		}

		// A TripAdvisor review page (…-d<id>-Reviews-[or<offset>-]….html) read by TripAdvisorService: no whitespace
		// between tags, since it walks FirstChild chains; ten reviews from the offset; rating and shares from all reviews.
		public static string TripAdvisor(string path)
		{
			var match = Regex.Match(path, @"-d(\d+)-Reviews-(?:or(\d+)-)?");
			var reviews = match.Success ? Data.Get("tripadvisor", "en")[match.Groups[1].Value]?.AsArray() : null;
			if (reviews == null)
				return null;
			var offset = match.Groups[2].Success ? int.Parse(match.Groups[2].Value) : 0;
			var stars = reviews.Select(x => (int)x["Stars"]).ToList();
			var average = Math.Round(stars.Average() * 2) / 2;
			string[] labels = { "Excellent", "Very good", "Average", "Poor", "Terrible" };
			var bars = string.Concat(Enumerable.Range(0, 5).Select(i =>
			{
				var share = Math.Round(stars.Count(x => x == 5 - i) * 100.0 / stars.Count);
				return $"<li><span class=\"label\">{labels[i]}</span><span class=\"bar\"><span style=\"width:{share}%\"></span></span><span class=\"share\">{share}%</span></li>";
			}));
			var overview = "<div class=\"overviewContent\"><div class=\"ratingWrap\"><div class=\"ratingSummary\"><div class=\"ratingBlock\">"
				+ $"<span class=\"overallRating\">{average.ToString("0.0", CultureInfo.InvariantCulture)}</span><span class=\"ui_bubble_rating bubble_{average * 10}\"></span>"
				+ $"<span class=\"reviewCount\">{stars.Count} reviews</span></div><div class=\"histogram\"><ul>{bars}</ul></div></div></div></div>";
			var list = reviews.Skip(offset).Take(10).Select((x, i) =>
			{
				var n = offset + i + 1;
				var member = "<div class=\"member_info\"><div class=\"memberOverlayLink\"><div class=\"avatarWrapper\"><div class=\"memberBlock\">"
					+ "<div class=\"avatar\"><div><div><div><div class=\"avatarImage\"><span class=\"ring\"></span>"
					+ $"<img class=\"basicImg\" alt=\"{x["Name"]}\" src=\"http://tripadvisor.example/img/avatar-{n}.jpg\"></div></div></div></div></div>"
					+ $"<div class=\"info_text\"><div>{x["Name"]}</div></div></div></div></div></div>";
				var content = $"<div class=\"reviewContent\"><span class=\"ui_bubble_rating bubble_{(int)x["Stars"] * 10}\"></span>"
					+ $"<span class=\"ratingDate\">Reviewed {DateTime.Today.AddDays(-7 * n).ToString("d MMMM yyyy", CultureInfo.InvariantCulture)}</span>"
					+ $"<div class=\"title\"><span>{x["Title"]}</span></div>"
					+ $"<div class=\"prw_reviews_text\"><div class=\"entry\"><p class=\"partial_entry\">{x["Body"]}</p></div></div></div>";
				return $"<div class=\"review-container\"><a name=\"review{n}\"></a><div class=\"reviewHeader\"></div><div class=\"badges\"></div><div class=\"clear\"></div>"
					+ $"<div class=\"reviewSelector\"><div class=\"review\"><div class=\"rev_wrap\">{member}{content}</div></div></div></div>";
			});
			return Page("Reviews", overview + "<div class=\"reviews\">" + string.Concat(list) + "</div>");
		}
	}
}

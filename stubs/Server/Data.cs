// Part of the stand-in of the remote servers: reads its data (data/*.json) in one of the three languages.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace DraviTix.Server
{
	static class Data
	{
		public static readonly string[] Languages = { "en", "ka", "ru" };

		static readonly ConcurrentDictionary<string, JsonNode> Files = new ConcurrentDictionary<string, JsonNode>();

		static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static string Language(string code) => Languages.Contains(code) ? code : "en";

		// The file data/{name}.json with every {"en":..,"ka":..,"ru":..} replaced by its value in the language.
		public static JsonNode Get(string name, string lang) => Localize(Files.GetOrAdd(name, Load), lang);

		// The items of a list file, taken out of it.
		public static List<JsonObject> List(string name, string lang)
		{
			var array = Get(name, lang)[name == "all-catalog" ? "Facilities" : "Data"].AsArray();
			var items = array.Select(x => x.AsObject()).ToList();
			array.Clear();
			return items;
		}

		public static JsonObject Find(string name, string lang, string slug) => List(name, lang).FirstOrDefault(x => (string)x["Slug"] == slug);

		public static string Json(JsonNode node) => node.ToJsonString(Options);

		static JsonNode Load(string name)
		{
			using var stream = typeof(Data).Assembly.GetManifestResourceStream(name + ".json");
			return stream == null ? null : JsonNode.Parse(stream);
		}

		static JsonNode Localize(JsonNode node, string lang)
		{
			switch (node)
			{
				case JsonObject o when o.Count == 3 && Languages.All(o.ContainsKey):
					return o[lang]?.DeepClone();
				case JsonObject o:
					return new JsonObject(o.Select(p => new KeyValuePair<string, JsonNode>(p.Key, Localize(p.Value, lang))));
				case JsonArray a:
					return new JsonArray(a.Select(x => Localize(x, lang)).ToArray());
				default:
					return node?.DeepClone();
			}
		}
	}
}

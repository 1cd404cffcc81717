// Stand-in for Xamarin.Forms' pages and Application (with its Properties kept in the device's data folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class Page : VisualElement
    {
        public string Title { get; set; }

        // The host calls this when the page is shown.
        public void SendAppearing() => OnAppearing();

        protected virtual void OnAppearing()
        {
        }
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        public View Content
        {
            get => Child;
            set => SetChild(value);
        }
    }

    public class Application : Element
    {
        IDictionary<string, object> properties;

        public Application() => Current = this;

        public static Application Current { get; set; }

        public IDictionary<string, object> Properties => properties ?? (properties = Load());

        public Task SavePropertiesAsync()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
            File.WriteAllText(StorePath, JsonSerializer.Serialize(Properties));
            return Task.CompletedTask;
        }

        static string StorePath => Path.Combine(Environment.GetEnvironmentVariable("DEVICE_DATA")
            ?? Path.Combine(Path.GetTempPath(), "dravitix-device"), "PropertyStore.forms");

        static IDictionary<string, object> Load()
        {
            var result = new Dictionary<string, object>();
            if (!File.Exists(StorePath))
                return result;
            // Numbers reload as double and other non-strings as bool, so an int saved before a
            // restart reads back as a double; Xamarin.Forms' own store keeps the saved types.
            foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(StorePath)))
                result[pair.Key] = pair.Value.ValueKind == JsonValueKind.String ? pair.Value.GetString()
                    : pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetDouble()
                    : (object)(pair.Value.ValueKind == JsonValueKind.True);
            return result;
        }
    }
}

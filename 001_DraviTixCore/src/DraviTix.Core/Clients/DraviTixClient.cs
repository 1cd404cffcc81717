/*
 * Sends GET requests to the app's API and returns each response body as a string, with the query
 * built from BaseParameter name/value pairs.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DraviTix.Core.Clients.Parameters;

namespace DraviTix.Core.Clients
{
    public class DraviTixClient
    {
        const string BaseUrl = "http://dravitix.example/api/";

        // GET <BaseUrl><path>?<name>=<value>&... and returns the body.
        public async Task<string> GetDataAsync(string path, params BaseParameter[] parameters)
        {
            // Only values are escaped, and a null value is sent as empty; names go in as given.
            // Path news with a LanguageParameter of en gives news?lang=en, while no parameters
            // leave a bare trailing ?.
            string query = string.Join("&", parameters.Select(x => x.Name + "=" + Uri.EscapeDataString(x.Value ?? "")));

            using (HttpClient client = new HttpClient())
            {
                // GetStringAsync throws HttpRequestException on a non-success status.
                return await client.GetStringAsync(BaseUrl + path + "?" + query);
            }
        }
    }
}

// Stands in for ModernHttpClient: the platform-native HTTP handler, here the plain handler (the default proxy applies).
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}

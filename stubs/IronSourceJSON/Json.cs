// Stand-in for IronSourceJSON.Json (the ad SDK's MiniJSON copy): serializing is handed to .NET's
// System.Text.Json.
using System.Text.Json;

namespace IronSourceJSON
{
    public static class Json
    {
        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(obj);
        }
    }
}

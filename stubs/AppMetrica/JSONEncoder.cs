// Stand-in for the AppMetrica plugin's JSON encoder; System.Text.Json does the work.
using System.Collections.Generic;
using System.Text.Json;

namespace DalroNix
{
    public static class JSONEncoder
    {
        public static string Encode(Dictionary<string, object> parameters)
        {
            return JsonSerializer.Serialize(parameters);
        }
    }
}

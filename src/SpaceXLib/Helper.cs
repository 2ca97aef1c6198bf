using System.Collections.Generic;
using Newtonsoft.Json;

namespace SpaceXLib
{
    public class Helper
    {
        /// <summary>
        /// The JSON object of the given pairs.
        /// </summary>
        public static string FromDictionaryToJson(Dictionary<string, string> dictionary)
        {
            return JsonConvert.SerializeObject(dictionary);
        }
    }
}

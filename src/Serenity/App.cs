using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Serenity
{
    public static class App
    {
        /// <summary>
        /// Each tool's code table by tool id, read from ProsesCode.json beside the program.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Tables =
            JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProsesCode.json")));

        public static string ProsesCode(int toolId, int code)
        {
            return ProsesCode(toolId, code.ToString());
        }

        public static string ProsesCode(int toolId, string code)
        {
            return Tables.TryGetValue(toolId.ToString(), out var table) && table.TryGetValue(code, out var text) ? text : "";
        }

        /// <summary>
        /// Puts text into the tool's list under code; ProsesCode reads it back as "list.code".
        /// </summary>
        public static void IsiListKode(int toolId, int list, string code, string text)
        {
            if (!Tables.TryGetValue(toolId.ToString(), out var table))
            {
                Tables[toolId.ToString()] = table = new Dictionary<string, string>();
            }
            table[list + "." + code] = text;
        }
    }

    public class CT
    {
        public static CT Current { get; } = new CT();

        public string LimitResults { get; set; } = "The search has reached its limit or has no more results.";
    }
}

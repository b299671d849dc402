// Working replacement for Moonstorm Shared Utils (MSU): only the members that the plugin uses.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx;

namespace MSU
{
    public static class LanguageFileLoader
    {
        // The language files that the game's language loading reads.
        public static List<string> RegisteredFiles { get; } = new List<string>();

        public static void AddLanguageFilesFromMod(BaseUnityPlugin plugin, string folderName)
        {
            string folder = Path.Combine(Path.GetDirectoryName(plugin.GetType().Assembly.Location), folderName);
            RegisteredFiles.AddRange(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
        }
    }

    public class FormatTokenAttribute
    {
        public FormatTokenAttribute(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    internal static class FormatTokenManager
    {
        private static string FormatString(string token, string value, FormatTokenAttribute[] formattingArray)
        {
            return string.Format(value, formattingArray.Select(attribute => attribute.Value).ToArray());
        }
    }
}

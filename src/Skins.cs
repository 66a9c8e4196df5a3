using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace LC
{
    /// <summary>
    /// Finds the installed skins and reads and writes their skin.xml.
    /// </summary>
    public static class Skins
    {
        /// <summary>
        /// One skin's description, as kept in its skin.xml.
        /// </summary>
        public class Skin
        {
            public string Name;
            public string Version;
            public string Author;
            public string pubDate;
            public string Note;
            /// <summary>The preview image's file name inside the skin's folder.</summary>
            public string PreviewImage;
            public List<string> Files = new List<string>();
        }

        /// <summary>
        /// Adds each folder under the Skins folder beside the program, keyed by the folder's name.
        /// No Skins folder means no skins.
        /// </summary>
        public static void GetAvailableSkins(Dictionary<string, string> skins)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins");
            if (!Directory.Exists(dir))
                return;
            foreach (string folder in Directory.GetDirectories(dir))
                skins[Path.GetFileName(folder)] = folder;
        }

        public static Skin Load(string path)
        {
            using (FileStream fs = File.OpenRead(path))
                return (Skin)new XmlSerializer(typeof(Skin)).Deserialize(fs);
        }

        public static void SaveSkin(string path, Skin s)
        {
            using (FileStream fs = File.Create(path))
                new XmlSerializer(typeof(Skin)).Serialize(fs, s);
        }
    }
}

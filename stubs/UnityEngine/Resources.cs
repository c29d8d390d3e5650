// Stand-in for Unity's Resources: text files from the Resources folder beside the build output.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// "Config/Config" finds Resources/Config/Config.* as a TextAsset; null when missing.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!typeof(T).IsAssignableFrom(typeof(TextAsset)) || !Directory.Exists(folder))
            {
                return null;
            }
            string file = Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
            return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) } as T;
        }
    }
}

// Stand-in for Unity's TextAsset: a text file's bytes and text.
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] mBytes;

        public TextAsset(string text) => mBytes = Encoding.UTF8.GetBytes(text);

        internal TextAsset(byte[] bytes) => mBytes = bytes;

        public byte[] bytes => mBytes;

        public string text => new StreamReader(new MemoryStream(mBytes)).ReadToEnd();
    }
}

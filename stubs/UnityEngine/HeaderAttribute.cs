// Stand-in for Unity's HeaderAttribute: an editor caption above a field, no effect here.
namespace UnityEngine
{
    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;

        public HeaderAttribute(string header) => this.header = header;
    }
}

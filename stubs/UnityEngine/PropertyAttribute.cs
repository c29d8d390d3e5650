// Stand-in for Unity's PropertyAttribute: base of field attributes for the editor, no effect here.
using System;

namespace UnityEngine
{
    public abstract class PropertyAttribute : Attribute
    {
    }
}

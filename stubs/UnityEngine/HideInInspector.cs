// Stand-in for Unity's HideInInspector: an editor hint, no effect here.
using System;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }
}

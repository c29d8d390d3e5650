// Stand-in for Unity's SerializeField: marks a private field as saved with the scene.
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }
}

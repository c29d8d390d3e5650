using UnityEngine;

/// <summary>
/// A property attribute with no members, used to mark a serialized field.
/// </summary>
public class EnumHierarchy : PropertyAttribute
{
}

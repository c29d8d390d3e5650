using System;

/// <summary>
/// Marks a property (static too) saved on this device only, in GetFilePath(false).
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class LocalSaveGameValue : Attribute
{
}

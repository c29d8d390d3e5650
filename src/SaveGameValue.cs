using System;

/// <summary>
/// Marks a property (static too) saved in the save game folder, GetFilePath(true).
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class SaveGameValue : Attribute
{
}

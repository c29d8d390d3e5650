using System;
using System.Collections.Generic;

public interface ISavegameSerializeable
{
    /// <summary>
    /// Called after the save game put the values of the given attribute types into the properties.
    /// </summary>
    void OnLoad(List<Type> attributes);
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bitmap font's metrics. Characters without an advance of their own use defaultAdvance.
/// </summary>
public class CCFont : Object
{
    public Material material;
    public float lineHeight;
    public float defaultAdvance;
    public Dictionary<char, float> advances = new Dictionary<char, float>();

    public float GetAdvance(char character)
    {
        float advance;
        if (advances.TryGetValue(character, out advance))
        {
            return advance;
        }
        return defaultAdvance;
    }
}

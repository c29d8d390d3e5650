/*
 * Finds fonts by material for text drawing. GetFont looks up the scene's BitmapManager on first
 * use and caches it in a static field. It then scans the fonts in list order, so the first font
 * whose material is the same object wins.
 */
using System.Collections.Generic;
using UnityEngine;

public class BitmapManager : MonoBehaviour
{
    private static BitmapManager mInstance;

    public List<CCFont> fonts;

    /// <summary>
    /// The scene's font drawn with the given material, or null.
    /// </summary>
    public static CCFont GetFont(Material material)
    {
        if (mInstance == null)
        {
            mInstance = FindObjectOfType<BitmapManager>();
        }
        for (int i = 0; i < mInstance.fonts.Count; i++)
        {
            if (mInstance.fonts[i].material == material)
            {
                return mInstance.fonts[i];
            }
        }
        return null;
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item's unlock condition: the flock has at least minimumFlockSize sheep. The table
/// Resources/Requirements/Requirements holds "ItemName=minimum flock size" lines.
/// </summary>
[Serializable]
public class Requirement
{
    public int minimumFlockSize;

    public static Requirement[] GetRequirements(ItemEnum item)
    {
        List<Requirement> requirements = new List<Requirement>();
        string[] lines = Resources.Load<TextAsset>("Requirements/Requirements").text.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            string[] entry = lines[i].Trim().Split('=');
            if (entry[0] == item.ToString())
            {
                Requirement requirement = new Requirement();
                requirement.minimumFlockSize = int.Parse(entry[1]);
                requirements.Add(requirement);
            }
        }
        return requirements.ToArray();
    }

    public bool IsFulfilled()
    {
        return UnityEngine.Object.FindObjectsOfType<FlockSheep>().Length >= minimumFlockSize;
    }
}

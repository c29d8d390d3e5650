/*
 * A sheep's energy and water levels. Each is a serializable wrapper around a float that starts at
 * 0.
 */
using System;
using UnityEngine;

public class FlockSheep : MonoBehaviour
{
    [Serializable]
    public class SheepValue
    {
        public float value;
    }

    public SheepValue energy = new SheepValue();
    public SheepValue water = new SheepValue();
}

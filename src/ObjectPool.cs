/*
 * Hands out reusable copies of prefabs, keeping one list per ObjectType. GetObject returns the
 * first object in that type's list that is inactive. If none is inactive, it instantiates a new
 * copy and adds it to the list, then positions and activates whichever object it got. A caller
 * hands an object back by deactivating it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses objects made from the prefabs (indexed by ObjectType); an object goes back to the pool
/// when it is deactivated.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    public enum ObjectType
    {
        kConsumableWateringCan
    }

    public GameObject[] prefabs;

    private static ObjectPool mInstance;
    private Dictionary<ObjectType, List<GameObject>> mPooledObjects = new Dictionary<ObjectType, List<GameObject>>();

    public static ObjectPool GetInstance()
    {
        // The instance is cached in a static field and searched for again once it compares as
        // null.
        if (mInstance == null)
        {
            mInstance = FindObjectOfType<ObjectPool>();
        }
        return mInstance;
    }

    public GameObject GetObject(ObjectType type, Vector3? position = null)
    {
        List<GameObject> objects;
        if (!mPooledObjects.TryGetValue(type, out objects))
        {
            objects = new List<GameObject>();
            mPooledObjects[type] = objects;
        }
        // activeSelf reads the object's own flag, so an object under an inactive parent still
        // counts as in use.
        GameObject pooled = objects.Find(o => !o.activeSelf);
        if (pooled == null)
        {
            // The enum value indexes prefabs directly. kConsumableWateringCan is 0, so prefabs[0]
            // must be its prefab.
            pooled = Instantiate(prefabs[(int)type]);
            objects.Add(pooled);
        }
        if (position.HasValue)
        {
            pooled.transform.position = position.Value;
        }
        pooled.SetActive(true);
        return pooled;
    }
}

/*
 * Loads every ISavegameSerializeable in the scene at Start and writes their attributed properties
 * back when the app pauses or quits. For each attribute, Start reads that attribute's file into a
 * key-to-text map, sets each matching property, calls OnLoad on every object, and then raises
 * OnFinishedLoading. Save walks the same properties through ForEachValue, so a stored value
 * returns only to an object with the same name, or for statics to a type with the same name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Loads the attributed properties of every ISavegameSerializeable in the scene at start and saves
/// them on pause and quit. One text file per attribute, one "key=value" line per property; the key
/// is the object's name (the type's name for static properties) and the property's name.
/// </summary>
public class SaveGameManager : MonoBehaviour
{
    /// <summary>
    /// The order matters: local values are loaded, and OnLoad is told of them, before save-game
    /// values.
    /// </summary>
    private static readonly Type[] ATTRIBUTES = { typeof(LocalSaveGameValue), typeof(SaveGameValue) };

    private delegate void ValueAction(string key, PropertyInfo property, object target);

    public delegate void FinishedLoading();
    /// <summary>
    /// Raised once, at the end of Start, after both files have been applied; a subscriber added
    /// later misses it.
    /// </summary>
    public FinishedLoading OnFinishedLoading;

    /// <summary>
    /// The save game folder (readWritable) or the device's local one, made if missing.
    /// </summary>
    public static string GetFilePath(bool readWritable)
    {
        string path = Application.persistentDataPath + (readWritable ? "/SaveGame/" : "/Save/");
        // Creating a folder that already exists does nothing, so this runs on every call.
        Directory.CreateDirectory(path);
        return path;
    }

    private static string GetFile(Type attribute)
    {
        // For example, SaveGameValue gives persistentDataPath + "/SaveGame/SaveGameValue.txt" and
        // LocalSaveGameValue gives persistentDataPath + "/Save/LocalSaveGameValue.txt".
        return GetFilePath(attribute == typeof(SaveGameValue)) + attribute.Name + ".txt";
    }

    void Start()
    {
        List<ISavegameSerializeable> objects = FindSerializeables();
        for (int i = 0; i < ATTRIBUTES.Length; ++i)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            string file = GetFile(ATTRIBUTES[i]);
            // With no file the map stays empty, so no property changes, but OnLoad still runs.
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    // Splits at the first '=', so a value may itself contain '='; "Farm.Level=3"
                    // gives key "Farm.Level" and text "3", and a repeated key keeps its last
                    // value.
                    int separator = line.IndexOf('=');
                    values[line.Substring(0, separator)] = line.Substring(separator + 1);
                }
            }

            ForEachValue(ATTRIBUTES[i], objects, (key, property, target) =>
            {
                string text;
                if (values.TryGetValue(key, out text))
                {
                    Type type = property.PropertyType;
                    // Enums are parsed by name, which matches how Convert.ToString writes them in
                    // Save; other types use the invariant culture, so "1.5" reads as 1.5 on any
                    // device, and a key missing from the file leaves its property unchanged.
                    property.SetValue(target, type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture));
                }
            });

            for (int j = 0; j < objects.Count; ++j)
            {
                // Each object gets OnLoad twice per Start, each time with a one-item list naming
                // the attribute just applied.
                objects[j].OnLoad(new List<Type> { ATTRIBUTES[i] });
            }
        }

        if (OnFinishedLoading != null)
        {
            OnFinishedLoading();
        }
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            // Saves only when the app goes to the background, not when it comes back.
            Save();
        }
    }

    void OnApplicationQuit()
    {
        Save();
    }

    private void Save()
    {
        List<ISavegameSerializeable> objects = FindSerializeables();
        for (int i = 0; i < ATTRIBUTES.Length; ++i)
        {
            List<string> lines = new List<string>();
            ForEachValue(ATTRIBUTES[i], objects, (key, property, target) =>
                lines.Add(key + "=" + Convert.ToString(property.GetValue(target), CultureInfo.InvariantCulture)));
            // The file is rewritten whole, so values of objects not found now drop out of it.
            File.WriteAllLines(GetFile(ATTRIBUTES[i]), lines);
        }
    }

    private List<ISavegameSerializeable> FindSerializeables()
    {
        List<ISavegameSerializeable> objects = new List<ISavegameSerializeable>();
        MonoBehaviour[] behaviours = FindObjectsOfType<MonoBehaviour>();
        for (int i = 0; i < behaviours.Length; ++i)
        {
            if (behaviours[i] is ISavegameSerializeable)
            {
                objects.Add((ISavegameSerializeable)behaviours[i]);
            }
        }

        return objects;
    }

    /// <summary>
    /// Calls action for each property carrying the attribute; static ones once per type.
    /// </summary>
    private void ForEachValue(Type attribute, List<ISavegameSerializeable> objects, ValueAction action)
    {
        List<Type> typesDone = new List<Type>();
        for (int i = 0; i < objects.Count; ++i)
        {
            Type type = objects[i].GetType();
            // Read before any setter runs, as ShopItem.identifier renames the object.
            string objectName = ((MonoBehaviour)objects[i]).name;
            bool staticsDone = typesDone.Contains(type);
            typesDone.Add(type);

            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            for (int j = 0; j < properties.Length; ++j)
            {
                if (!properties[j].IsDefined(attribute, true))
                    continue;

                // Whether a property counts as static is read from its getter.
                bool isStatic = properties[j].GetMethod.IsStatic;
                if (isStatic && staticsDone)
                    continue;

                // Keys look like "Sheep (1).Wool" for an instance property or "Farm.Count" for a
                // static one, and a static property gets a null target.
                action((isStatic ? type.Name : objectName) + "." + properties[j].Name, properties[j], isStatic ? null : objects[i]);
            }
        }
    }
}

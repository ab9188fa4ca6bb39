/*
 * Saves and loads one object per type as JSON in Application.persistentDataPath, where GetPath
 * names the file; Read returns a fresh default object, without writing it, while no file exists.
 */
using UnityEngine;
using LitJson;
using System.IO;

/// <summary>
/// Reads and saves one JSON file a type in Application.persistentDataPath.
/// </summary>
public class JsonTool
{
    public static T Read<T>() where T : new()
    {
        string path = GetPath<T>();
        if (!File.Exists(path))
        {
            return new T();
        }
        return JsonMapper.ToObject<T>(File.ReadAllText(path));
    }

    public static void Save<T>(T data)
    {
        File.WriteAllText(GetPath<T>(), JsonMapper.ToJson(data));
    }

    static string GetPath<T>()
    {
        // The type's short name sets the file, so AdModel maps to AdModel.json.
        return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json");
    }
}

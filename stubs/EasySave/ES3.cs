// Small working replacement of Easy Save 3 (a Unity asset that no registry serves): a key store in
// one file under Application.persistentDataPath, written at each Save, with System.Text.Json doing
// the work.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES3
{
    static string FilePath => Path.Combine(Application.persistentDataPath, "SaveFile.es3");

    static JsonObject ReadFile() => File.Exists(FilePath) ? JsonNode.Parse(File.ReadAllText(FilePath)).AsObject() : new JsonObject();

    public static void Save<T>(string key, T value)
    {
        JsonObject file = ReadFile();
        file[key] = JsonSerializer.SerializeToNode(value);
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, file.ToJsonString());
    }

    /// <summary>Throws KeyNotFoundException for a key that was never saved.</summary>
    public static T Load<T>(string key)
    {
        if (!ReadFile().TryGetPropertyValue(key, out JsonNode value))
        {
            throw new KeyNotFoundException("Key \"" + key + "\" was not found in " + FilePath);
        }
        return value.Deserialize<T>();
    }

    public static bool KeyExists(string key) => ReadFile().ContainsKey(key);
}

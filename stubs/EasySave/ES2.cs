// Small working replacement of Easy Save 2 (a Unity asset that no registry serves): values saved
// under tags of one file ("PATH?tag=TAG"), each tag a list of the values written for it. A type with
// an ES2Type handler is written and read through that handler; handlers are found by the type that
// each one registers in its constructor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES2
{
    public static void Save<T>(T value, string identifier)
    {
        (string path, string tag) = Split(identifier);
        JsonObject file = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : new JsonObject();
        var writer = new ES2Writer();
        ES2Type handler = ES2Type.For(value.GetType());
        if (handler != null)
        {
            handler.Write(value, writer);
        }
        else
        {
            writer.Write(value);
        }
        file[tag] = writer.items;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, file.ToJsonString());
    }

    /// <summary>Throws when the file or the tag is missing.</summary>
    public static T Load<T>(string identifier)
    {
        (string path, string tag) = Split(identifier);
        JsonNode items = JsonNode.Parse(File.ReadAllText(path))[tag] ?? throw new KeyNotFoundException("Tag \"" + tag + "\" was not found in " + path);
        var reader = new ES2Reader(items.AsArray());
        ES2Type handler = ES2Type.For(typeof(T));
        return handler != null ? (T)handler.Read(reader) : reader.Read<T>();
    }

    static (string, string) Split(string identifier)
    {
        int at = identifier.IndexOf("?tag=", StringComparison.Ordinal);
        return (identifier.Substring(0, at), identifier.Substring(at + "?tag=".Length));
    }
}

public abstract class ES2Type
{
    static List<ES2Type> handlers;

    public readonly Type type;

    protected ES2Type(Type type)
    {
        this.type = type;
    }

    public abstract void Write(object obj, ES2Writer writer);

    public abstract object Read(ES2Reader reader);

    public abstract void Read(ES2Reader reader, object c);

    /// <summary>A new GameObject with that component.</summary>
    protected T GetOrCreate<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

    internal static ES2Type For(Type type)
    {
        if (handlers == null)
        {
            // As in Unity, the scripts' assembly is there, whether or not a type of it has been used.
            try
            {
                Assembly.Load("Assembly-CSharp");
            }
            catch (FileNotFoundException)
            {
            }
            string easySave = typeof(ES2Type).Assembly.GetName().Name;
            handlers = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == easySave))
                .SelectMany(a => a.GetTypes())
                .Where(t => t.IsSubclassOf(typeof(ES2Type)) && !t.IsAbstract)
                .Select(t => (ES2Type)Activator.CreateInstance(t))
                .ToList();
        }
        return handlers.FirstOrDefault(h => h.type == type);
    }
}

/// <summary>Numbers, bools, strings, enums and structs are written as JSON; engine objects (a Material,
/// GameObject or Transform) by their name, null staying null.</summary>
public class ES2Writer
{
    internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, IgnoreReadOnlyProperties = true };

    internal readonly JsonArray items = new JsonArray();

    public void Write(object value)
    {
        items.Add(value is UnityEngine.Object[] objects ? new JsonArray(objects.Select(Name).ToArray()) : value is UnityEngine.Object single ? Name(single) : JsonSerializer.SerializeToNode(value, options));
    }

    static JsonNode Name(UnityEngine.Object obj) => obj is null ? null : JsonValue.Create(obj.name);
}

public class ES2Reader
{
    readonly JsonArray items;

    int next;

    internal ES2Reader(JsonArray items)
    {
        this.items = items;
    }

    public T Read<T>() => (T)FromNode(items[next++], typeof(T));

    public T[] ReadArray<T>() => items[next++]?.AsArray().Select(node => (T)FromNode(node, typeof(T))).ToArray();

    static object FromNode(JsonNode node, Type type)
    {
        if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
        {
            return node.Deserialize(type, ES2Writer.options);
        }
        if (node == null)
        {
            return null;
        }
        string name = node.GetValue<string>();
        if (type == typeof(Transform))
        {
            return new GameObject(name).transform;
        }
        var obj = (UnityEngine.Object)Activator.CreateInstance(type);
        obj.name = name;
        return obj;
    }
}

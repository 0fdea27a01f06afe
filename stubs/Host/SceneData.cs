// Host (engine player stand-in): fills components from the plain data files the way the engine
// fills a scene's saved fields.
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;

public static class SceneData
{
    static readonly JsonSerializerOptions kOptions = new JsonSerializerOptions {
        IncludeFields = true, Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() }
    };

    public static string dataDir {
        get {
            string dir = Environment.GetEnvironmentVariable("WW_DATA_DIR");
            return string.IsNullOrEmpty(dir) ? Path.Combine(AppContext.BaseDirectory, "data") : dir;
        }
    }

    /// <summary>
    /// Sets each public field of target named in the file's top-level object.
    /// </summary>
    public static void Fill(object target, string fileName)
    {
        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(dataDir, fileName)))) {
            Fill(target, doc.RootElement, fileName);
        }
    }

    public static void Fill(object target, JsonElement data, string fileName)
    {
        foreach (JsonProperty p in data.EnumerateObject()) {
            FieldInfo f = target.GetType().GetField(p.Name, BindingFlags.Public | BindingFlags.Instance);
            if (f == null) {
                throw new InvalidDataException(fileName + ": no field " + p.Name);
            }
            f.SetValue(target, p.Value.Deserialize(f.FieldType, kOptions));
        }
    }
}

/*
 * Stores whole objects, one per file, under the app's persistent data folder. Each path property
 * names one file. SaveObject overwrites that file, and LoadObject reads it back as the requested
 * type.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Save files: one object a file under the save folder, written with WWDataSerializer.
/// </summary>
public class SaveGame
{
    static readonly WWDataSerializer ms_Serializer = new WWDataSerializer();

    public static string path { get { return Application.persistentDataPath; } }
    public static string playerDataPath { get { return Path.Combine(path, "player.dat"); } }
    public static string personalInfoPath { get { return Path.Combine(path, "personal.dat"); } }
    public static string petInfoPath { get { return Path.Combine(path, "pets.dat"); } }
    public static string miniGameArchivePath { get { return Path.Combine(path, "minigame.dat"); } }
    public static string pvpPlayerCachePath { get { return Path.Combine(path, "pvpcache.dat"); } }
    public static string mapArchivePath { get { return Path.Combine(path, "map.dat"); } }

    public static void SaveObject(object obj, string file)
    {
        // File.Create replaces any existing file. Exceptions here reach the caller, unlike in
        // LoadObject.
        using (FileStream stream = File.Create(file)) {
            ms_Serializer.Serialize(stream, obj);
        }
    }

    /// <summary>
    /// Null for a missing or unreadable file.
    /// </summary>
    public static object LoadObject(string file, Type type)
    {
        if (!File.Exists(file)) {
            return null;
        }
        try {
            using (FileStream stream = File.OpenRead(file)) {
                return ms_Serializer.Deserialize(stream, null, type);
            }
        }
        catch (Exception ex) {
            Logger.Log("Can't read " + file + ": " + ex.Message, LogLevel.ERROR);
            return null;
        }
    }

    public static WWData.PlayerUnitedData LoadPlayerData()
    {
        // The as-cast also gives null if the file holds an object of some other type.
        return LoadObject(playerDataPath, typeof(WWData.PlayerUnitedData)) as WWData.PlayerUnitedData;
    }
}

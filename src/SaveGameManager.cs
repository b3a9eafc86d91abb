using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// How an entry of the local save reads, writes and resets its data.
/// </summary>
public class RegisteredGameData
{
    public delegate void Load(BinaryReader i_Reader);
    public delegate void Save(BinaryWriter i_Writer);
    public delegate void Reset();
}

/// <summary>
/// The local save on disk: one file per registered entry in Application.persistentDataPath.
/// </summary>
public class SaveGameManager : Singleton<SaveGameManager>
{
    Dictionary<string, RegisteredGameData.Save> m_Registered = new Dictionary<string, RegisteredGameData.Save>();

    /// <summary>
    /// Reads the entry's file at once; an entry with no file, or one that cannot be read, is reset.
    /// </summary>
    public void Register(string i_ID, RegisteredGameData.Load i_Load, RegisteredGameData.Save i_Save, RegisteredGameData.Reset i_Reset)
    {
        m_Registered[i_ID] = i_Save;

        try
        {
            using (BinaryReader l_reader = new BinaryReader(File.OpenRead(GetPath(i_ID))))
            {
                i_Load(l_reader);
            }
        }
        catch (Exception)
        {
            i_Reset();
        }
    }

    public void SaveAllData()
    {
        Directory.CreateDirectory(Application.persistentDataPath);

        foreach (KeyValuePair<string, RegisteredGameData.Save> l_entry in m_Registered)
        {
            using (BinaryWriter l_writer = new BinaryWriter(File.Create(GetPath(l_entry.Key))))
            {
                l_entry.Value(l_writer);
            }
        }
    }

    string GetPath(string i_ID)
    {
        return Path.Combine(Application.persistentDataPath, i_ID + ".sav");
    }
}

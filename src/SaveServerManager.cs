/*
 * Keeps each registered component's state as a Base64 binary blob inside a string-keyed save
 * dictionary, sends that dictionary to the server, and mirrors it into the local save through
 * SaveGameManager. Components register load, save and reset callbacks. Before the server save
 * arrives they wait in m_ToRegister, and after LoadGame_Callback succeeds each one is stored and
 * read at once. On load, the server copy and the local copy are compared by timestamp, device and
 * user ID to choose which one to use. While visiting another park, components whose SwitchReaction
 * is not KeepsSave read from and write to the host's dictionary instead.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using UnityEngine;
using DRAVATRO.MiniJSON;
using DravatroSerialization;

using IO.Swagger.Model;

public class SaveServerManager : Singleton<SaveServerManager>
{
    /// <summary>
    /// Selects the dictionary that GetData returns; Visit differs from User only for entries whose
    /// SwitchReaction is not KeepsSave.
    /// </summary>
    public enum DataType
    {
        User,
        Visit,
    }

    /// <summary>
    /// One registered component: its key in the save dictionary and the callbacks that read, write
    /// and reset its binary payload.
    /// </summary>
    [System.Serializable]
    public class Registered
    {
        public string m_ID = null;

        /// <summary>
        /// Decides whether this entry uses the visit dictionary in Visit mode, and whether
        /// SwitchSave and RestorePersonalSave read it again.
        /// </summary>
        public SaveServerManager.SwitchReaction m_SwitchReaction = SwitchReaction.KeepsSave;
        public System.Action<BinaryReader> m_Load = null;
        public System.Action<BinaryWriter> m_Save = null;
        public System.Action m_Reset = null;

        public Registered(string i_ID, System.Action<BinaryReader> i_Load, System.Action<BinaryWriter> i_Save, System.Action i_Reset, SaveServerManager.SwitchReaction i_SwitchReaction)
        {
            m_ID = i_ID;
            m_Load = i_Load;
            m_Save = i_Save;
            m_Reset = i_Reset;
            m_SwitchReaction = i_SwitchReaction;
        }
    }

    /// <summary>
    /// KeepsSave always uses the user dictionary. ReloadSave uses the visit dictionary in Visit
    /// mode and is read again on every switch. WillReloadItself also uses the visit dictionary but
    /// is never read again by this class.
    /// </summary>
    public enum SwitchReaction
    {
        KeepsSave,
        ReloadSave,
        WillReloadItself,
    }

    /// <summary>
    /// Written into every outgoing SaveGameState, and used as the current version when the server
    /// state carries none.
    /// </summary>
    public int                                      m_FileVersion = 1;
    public LoadGameState                            m_LoadGameState = new LoadGameState();
    public SaveGameState                            m_SaveGameState = new SaveGameState();

    /// <summary>
    /// The version reported by the last successful server load, raised to at least 1.
    /// </summary>
    private int                                     m_CurrentFileVersion = 1;

    /// <summary>
    /// Keys stored next to the component blobs: SAVE_DATE holds UTC ticks as a decimal string and
    /// LAST_DEVICE holds a device ID; LoadGame_Callback compares both.
    /// </summary>
    private const string                            SAVE_DATE = "sent_save";
    private const string                            LAST_DEVICE = "last_device";
    private int                                     m_HeaderVersion = 1;
    /// <summary>
    /// Written into the checksum slot before the hash is known; it has the same 32-character length
    /// as the hex hash that later overwrites it in place.
    /// </summary>
    private string                                  m_NullChecksum = "12345678901234567890123456789012";
    /// <summary>
    /// Seconds between periodic sends to the server.
    /// </summary>
    private const float                             m_ServerWaitTime = 300.0f;

    private bool                                    m_LoggedIn = false;
    /// <summary>
    /// Blocks server sends until a server load succeeds, and blocks them again after logout.
    /// </summary>
    private bool                                    m_DontSave = true;
    private bool                                    m_GameLoaded = false; // Whether we read and processed the savefile after login

    private bool                                    m_ExitingVistingPark = false;   // Used to prevent the save from the visit park from being sent to the server.

    /// <summary>
    /// Active entries, keyed by ID with dots replaced by underscores.
    /// </summary>
    private Dictionary<string, Registered>          m_RegisteredSaves = new Dictionary<string, Registered>();
    /// <summary>
    /// Entries registered before the first successful load; they are moved into m_RegisteredSaves
    /// by LoadGame_Callback.
    /// </summary>
    private Dictionary<string, Registered>          m_ToRegister = new Dictionary<string, Registered>();
    /// <summary>
    /// Maps component ID to its Base64 blob, plus the SAVE_DATE and LAST_DEVICE strings.
    /// </summary>
    private Dictionary<string, object>              m_UserSave = new Dictionary<string, object>();
    private Dictionary<string, object>              m_VisitSave = new Dictionary<string, object>();

    private float                                   m_Timer = 0.0f;

    /// <summary>
    /// String copy of m_UserSave persisted locally by SaveGame and LoadGame; m_LocalUserID records
    /// which user it belongs to.
    /// </summary>
    private Dictionary<string, string>              m_LocalSave = new Dictionary<string, string>();
    private string                                  m_LocalUserID = null;

    private DataType m_CurrentMode = DataType.User;

    /// <summary>
    /// Hooks login events and registers with SaveGameManager, so the local save stores m_LocalSave.
    /// Also subscribes to every game-state change to follow park transitions.
    /// </summary>
    void Start()
    {
        LoginManager.m_LoggedIn += LoggedIn;
        LoginManager.m_LoggedOut += LoggedOut;

        Singleton<SaveGameManager>.Instance.Register(GetType().ToString(),
                                                new RegisteredGameData.Load(LoadGame),
                                                new RegisteredGameData.Save(SaveGame),
                                                new RegisteredGameData.Reset(ResetData));

        Singleton<Gameflow>.Instance.RegisterCallbackAnyState(ChangeScene);

    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        LoginManager.m_LoggedIn -= LoggedIn;
        LoginManager.m_LoggedOut -= LoggedOut;

        Singleton<Gameflow>.Instance.UnregisterCallbackAnyState(ChangeScene);
    }


    /// <summary>
    /// A Park-to-Park exit while in Visit mode sets the flag that makes SendSaveToServer skip.
    /// Entering Park clears it again.
    /// </summary>
    private void ChangeScene(Gameflow.GameState i_State, Gameflow.CallbackType i_Type)
    {
        if (i_State == Gameflow.GameState.Park)
        {
            if (i_Type == Gameflow.CallbackType.Exit && Singleton<Gameflow>.Instance.NextState == Gameflow.GameState.Park)
            {
                if (m_CurrentMode == DataType.Visit)
                {
                    m_ExitingVistingPark = true;
                }
            }

            if (i_Type == Gameflow.CallbackType.Enter)
            {
                m_ExitingVistingPark = false;
            }
        }
    }



    void Update()
    {
        // SendSaveToServer always resets the timer to m_ServerWaitTime, even when it skips
        // sending, so this fires about once every 300 seconds.
        if ((m_Timer -= Time.deltaTime) <= 0.0f)
        {
            SendSaveToServer();
        }
    }

    void OnApplicationFocus(bool i_Focus)
    {
        if( !i_Focus )
        {
            SendSaveToServer();
        }
    }

    void OnApplicationQuit()
    {
        SendSaveToServer();
    }

    public void Register(string i_ID, System.Action<BinaryReader> i_Load, System.Action<BinaryWriter> i_Save, System.Action i_Reset, SaveServerManager.SwitchReaction i_SwitchReaction)
    {
        // Dots become underscores, so "A.B" and "A_B" share one key; Unregister and SaveSpecific
        // apply the same mapping.
        i_ID = i_ID.Replace(".", "_");

        // After the game has loaded, registering reads the data immediately. Before that, the
        // entry is queued and a duplicate ID keeps the first queued entry.
        if (m_GameLoaded)
        {
            // While playing game
            Register(i_ID, new Registered(i_ID, i_Load, i_Save, i_Reset, i_SwitchReaction));
        }
        else
        {
            // Upon starting game
            if (!m_ToRegister.ContainsKey(i_ID))
            {
                m_ToRegister.Add(i_ID, new Registered(i_ID, i_Load, i_Save, i_Reset, i_SwitchReaction));
            }
        }
    }

    /// <summary>
    /// Removes only active entries; an entry still waiting in m_ToRegister is left in place.
    /// </summary>
    public void Unregister(string i_ID)
    {
        i_ID = i_ID.Replace(".", "_");

        if (m_RegisteredSaves.ContainsKey(i_ID))
        {
            m_RegisteredSaves.Remove(i_ID);
        }
    }

    // Allows a class to store more data, at a specific time. 
    public string WriteSpecificData(System.Action<BinaryWriter> i_Writer)
    {
        // An empty ID goes into the header. The result is a Base64 string, or null if writing
        // throws.
        return WriteSaveGame(string.Empty, i_Writer);
    }

    // Allows a class to retreive extra data, at a specific time.
    public bool ReadSpecificData(System.Action<BinaryReader> i_Reader, string i_Data)
    {
        // Returns false when the Base64 is invalid, the checksum does not match, or the reader
        // throws.
        return ReadSaveGame(string.Empty, i_Reader, i_Data);
    }


    // Triggers a full server save and the sending of the save.
    public void SaveAll()
    {
        foreach (KeyValuePair<string, Registered> entry in m_RegisteredSaves)
        {
            WriteData(entry.Value);
        }

        Singleton<SaveGameManager>.Instance.SaveAllData();
    }

    /// <summary>
    /// Rewrites only the entry whose mapped ID matches, but still triggers a full local save.
    /// </summary>
    public void SaveSpecific(string id)
    {
        foreach (KeyValuePair<string, Registered> entry in m_RegisteredSaves)
        {
            if(id.Replace(".", "_") == entry.Key)
            {
                WriteData(entry.Value);
                break;
            }
            
        }

        Singleton<SaveGameManager>.Instance.SaveAllData();
    }

    // Actuall call to server to send save.
    public void SendSaveToServer()
    {
        // Sending needs all three: logged in, not leaving a visited park, and saving not blocked.
        bool isVisiting = m_ExitingVistingPark;
        bool isNotLoggedIn = !Singleton<LoginManager>.Instance.m_IsLoggedIn;

        if (!isNotLoggedIn && !isVisiting && !m_DontSave)
        {

            // Stamped before SaveAll, so the local copy made by SaveGame starts from the same
            // dictionary.
            m_UserSave[SAVE_DATE] = ServerTime.UtcNow.Ticks.ToString();
            m_UserSave[LAST_DEVICE] = ServerRequestManager.GetSafeDeviceID();

            // SaveAll has to run first so that every blob in m_UserSave is current when the
            // dictionary is attached to m_SaveGameState.
            SaveAll();

            m_SaveGameState.version = m_FileVersion;
            m_SaveGameState.gameData = m_UserSave;
            Singleton<ServerController>.Instance.Add_SendSaveGame(m_SaveGameState);
        }

        m_Timer = m_ServerWaitTime;
    }

    // Restores the personal save.
    public void RestorePersonalSave()
    {
        m_VisitSave = null;
        m_CurrentMode = DataType.User;

		foreach (KeyValuePair<string, Registered> entry in m_RegisteredSaves)
        {
            if (entry.Value.m_SwitchReaction == SwitchReaction.ReloadSave)
            {
                ReadSaveGame(entry.Value);
            }
        }

        Singleton<CustomDolphinShowManager>.Instance.LoadAllCustomShowsFromServer(Singleton<SaveServerManager>.Instance.m_LoadGameState.userId);
    }

    /// <summary>
    /// Like RestorePersonalSave, except that no component reads its data again.
    /// </summary>
    public void ReturnToPlayer()
    {
        m_VisitSave = null;
        m_CurrentMode = DataType.User;

        Singleton<CustomDolphinShowManager>.Instance.LoadAllCustomShowsFromServer(Singleton<SaveServerManager>.Instance.m_LoadGameState.userId);
    }

    // Switches to a new save, used for when a user is visiting someone elses park.
    public void SwitchSave(Dictionary<string, object> i_NewSave)
    {
        SaveAll();
        m_CurrentMode = DataType.Visit;

        m_VisitSave = i_NewSave;
        
        foreach (KeyValuePair<string, Registered> entry in m_RegisteredSaves)
        {
            if (entry.Value.m_SwitchReaction == SwitchReaction.ReloadSave)
            {
                ReadSaveGame(entry.Value);
            }
        }

        Singleton<CustomDolphinShowManager>.Instance.LoadAllCustomShowsFromServer(Singleton<ProfileManager>.Instance.m_HostData.ui.userId);
    }


    public SaveServerManager.DataType GetCurrentMode()
    {
        return m_CurrentMode;
    }


    // Used to setup the userID, used when starting.
    public Dictionary<string, object> GetUserData()
    {
        return m_UserSave;
    }

    /// <summary>
    /// Example: in Visit mode an entry with KeepsSave passes false and gets m_UserSave, while one
    /// with ReloadSave passes true and gets m_VisitSave.
    /// </summary>
    private Dictionary<string, object> GetData(bool i_UseVisit)
    {
        switch (m_CurrentMode)
        {
            case DataType.User:
                return m_UserSave;

            case DataType.Visit:
                return (i_UseVisit) ? m_VisitSave : m_UserSave;

            // Only reached for a value outside the enum.
            default: return null;
        }
    }

    public int GetCurrentFileVersion()
    {
        return m_CurrentFileVersion;
    }


    /// <summary>
    /// The m_LoggedIn guard stops a repeated login event from requesting the server save a second
    /// time.
    /// </summary>
    private void LoggedIn()
    {
        if (!m_LoggedIn)
        {
            m_LoggedIn = true;

            // To upfade UI
            ServerLoadingWindow.NextStep();

            Singleton<ServerController>.Instance.Add_ReceiveSaveGame(LoadGame_Callback);
        }
    }

    private void LoggedOut()
    {
        // Cleared so that the next login requests the server save again.
        m_LoggedIn = false;

        // Don't save local, if profile is still being loaded or game state will be inconsistent.
        m_DontSave = true;
    }

    /// <summary>
    /// On success, unblocks sending, records the version, and picks the server or the local
    /// dictionary. It then registers the queued entries and loads custom shows. The loading window
    /// advances on success and on failure.
    /// </summary>
    private void LoadGame_Callback(bool i_Success, LoadGameState i_GameState)
    {
        if (i_Success)
        {
            // Allow saving to server again...
            m_DontSave = false;

            if (i_GameState.version.HasValue)
            {
                // A version of 0 or below becomes 1.
                m_CurrentFileVersion = (int)i_GameState.version.Value;
                if (m_CurrentFileVersion < 1)
                {
                    m_CurrentFileVersion = 1;
                }
            }
            else
            {
                m_CurrentFileVersion = m_FileVersion;
            }

            // The server dictionary holds SAVE_DATE only if it was saved at least once; the
            // negated value is passed to SetUserData.
            bool newDataAvailable = i_GameState.gameData.ContainsKey(SAVE_DATE);

            m_LoadGameState = i_GameState;
            Singleton<ProfileManager>.Instance.SetUserData(i_GameState.ud, !newDataAvailable);

            // Both a server date and a local date are needed before the two copies can be
            // compared.
            if (newDataAvailable && m_LocalSave.ContainsKey(SAVE_DATE))
            {
                //save the server date
                object temp = Json.Deserialize((string)i_GameState.gameData[SAVE_DATE]);
                // The ticks string is parsed as a JSON number and turned into a DateTime.
                DateTime serverDate = new DateTime(temp.ResultToLong());

                //check the local save date
                object localDate = Json.Deserialize(m_LocalSave[SAVE_DATE]);
                DateTime localSaveDate = new DateTime(localDate.ResultToLong());

                string deviceid = ServerRequestManager.GetSafeDeviceID();

                // If the server has no LAST_DEVICE, the default is this device, so the device
                // check passes.
                if (i_GameState.gameData.ContainsKey(LAST_DEVICE))
                {
                    deviceid = i_GameState.gameData[LAST_DEVICE].ResultToString();
                }

                // The local copy wins only if all three hold. Example: same device and same user,
                // server ticks 100, local ticks 200 gives the local copy; any different device
                // gives the server copy.
                if ((deviceid == ServerRequestManager.GetSafeDeviceID()) && (serverDate < localSaveDate) && (m_LocalUserID == m_LoadGameState.userId))
                {
                    // The dictionary is cleared and refilled instead of replaced, because the
                    // local values are strings and m_UserSave holds objects.
                    m_UserSave.Clear();
                    foreach (KeyValuePair<string, string> entry in m_LocalSave)
                    {
                        m_UserSave.Add(entry.Key, entry.Value);
                    }
                }
                else
                {
                    // The server dictionary is adopted by reference.
                    m_UserSave = i_GameState.gameData;
                }
            }
            else
            {
                m_UserSave = i_GameState.gameData;
            }

            //Register the save data
            foreach (KeyValuePair<string, Registered> entry in m_ToRegister)
            {
                // Each queued entry is stored and then read from the chosen dictionary, or reset
                // if reading fails. m_ToRegister is kept, so a later successful load reads these
                // entries again.
                Register(entry.Key, entry.Value);
            }


			Singleton<CustomDolphinShowManager>.Instance.LoadAllCustomShowsFromServer(i_GameState.userId);

			m_GameLoaded = true;
        }
        else
        {
            // On failure m_DontSave keeps its value, and new registrations keep queuing.
            m_GameLoaded = false;
        }

        // To upfade UI
        ServerLoadingWindow.NextStep();
    }

    /// <summary>
    /// If the ID is already present, the stored entry is kept, and that entry, not i_Registered, is
    /// the one read.
    /// </summary>
    private void Register(string i_ID, Registered i_Registered)
    {
        if (!m_RegisteredSaves.ContainsKey(i_ID))
        {
            m_RegisteredSaves.Add(i_ID, i_Registered);
        }

        ReadData(m_RegisteredSaves[i_ID]);
    }

    /// <summary>
    /// Entries with a reaction other than KeepsSave read from the visit dictionary while in Visit
    /// mode.
    /// </summary>
    private void ReadData(Registered i_GameData)
    {
        string id = i_GameData.m_ID;
        bool useLocal = (i_GameData.m_SwitchReaction != SwitchReaction.KeepsSave);


        // Load from file
        if (!GetData(useLocal).ContainsKey(id) || GetData(useLocal)[id].ResultToString() == string.Empty
            || !ReadSaveGame(i_GameData))
        {
            ResetSaveGame(i_GameData);
        }
    }


    /// <summary>
    /// Stores the Base64 blob, or null if writing failed, under the entry's ID in the dictionary
    /// chosen by its reaction.
    /// </summary>
    private void WriteData(Registered i_GameData)
    {
        string saveStr = WriteSaveGame(i_GameData);


        bool useLocal = (i_GameData.m_SwitchReaction != SwitchReaction.KeepsSave);


        GetData(useLocal)[i_GameData.m_ID] = saveStr;
    }

    // Resets a single class.
    private void ResetSaveGame(Registered i_GameData)
    {
        //Reset...
        i_GameData.m_Reset();

        WriteData(i_GameData);

    }

    private string WriteSaveGame(Registered i_GameData)
    {
        return WriteSaveGame(i_GameData.m_ID, i_GameData.m_Save);
    }

    /// <summary>
    /// The layout is a marker uint, a checksum string, the header version, the ID, the device ID,
    /// then the caller's payload. The checksum covers the bytes from after the checksum up to the
    /// end.
    /// </summary>
    private string WriteSaveGame(string i_ID, System.Action<BinaryWriter> i_Writer)
    {
        string returnVal = null;
        try
        {
            using (MemoryStream storage = new MemoryStream())
            {
                using (BinaryWriter stream = new BinaryWriter(storage))
                {
                    DravatroSerializer<uint>.Write(stream, 0xdeadbeef);

                    // Position of the checksum slot, used for the overwrite later.
                    long pos = stream.BaseStream.Position;
                    DravatroSerializer<string>.Write(stream, m_NullChecksum);

                    // The hashed range starts here, just after the placeholder.
                    long start = stream.BaseStream.Position;
                    DravatroSerializer<int>.Write(stream, m_HeaderVersion);
                    DravatroSerializer<string>.Write(stream, i_ID);
                    DravatroSerializer<string>.Write(stream, ServerRequestManager.GetSafeDeviceID());
                    i_Writer(stream);

                    // GetBuffer gives the underlying array without a copy; the range is bounded by
                    // Length, so spare capacity is never hashed.
                    string md5 = GetMD5HashFromFile(storage.GetBuffer(), start, storage.Length - start);

                    // Writing the real hash at the saved position needs it to encode to the same
                    // size as the placeholder, or the header would shift.
                    storage.Seek(pos, SeekOrigin.Begin);
                    DravatroSerializer<string>.Write(stream, md5);

                    storage.Seek(0, SeekOrigin.Begin);
                    returnVal = Convert.ToBase64String(storage.ToArray());
                }
            }
        }
        catch (Exception)
        {
            // Any exception, including one thrown by the caller's writer, gives null.
            returnVal = null;
        }

        return returnVal;
    }

    /// <summary>
    /// Returns false without resetting when the ID is absent; ReadData handles the reset itself.
    /// </summary>
    private bool ReadSaveGame(Registered i_GameData)
    {
        bool useLocal = (i_GameData.m_SwitchReaction != SwitchReaction.KeepsSave);

        object value;
        if (!GetData(useLocal).TryGetValue(i_GameData.m_ID, out value))
            return false;

        return ReadSaveGame(i_GameData.m_ID, i_GameData.m_Load, value.ResultToString());
    }

    /// <summary>
    /// Accepts two layouts. If the first uint matches the marker, the checksum is checked and the
    /// header is read. Otherwise the stream is rewound and begins directly with the ID and device
    /// strings. Either way, i_Reader starts at the payload.
    /// </summary>
    private bool ReadSaveGame(string i_ID, System.Action<BinaryReader> i_Reader, string i_SaveContent)
    {
        try
        {
            // Spaces may have replaced '+' characters in transit; restore them before decoding.
            i_SaveContent = i_SaveContent.Replace(' ', '+');

            byte[] storage = Convert.FromBase64String(i_SaveContent);
            MemoryStream readerStream = new MemoryStream(storage);
            using (BinaryReader reader = new BinaryReader(readerStream))
            {
                string saveID = string.Empty;
                string saveDeviceId = string.Empty;
                string md5 = string.Empty;

                int version = 0;

                uint deadbeef = 0;
                DravatroSerializer<uint>.Read(reader, ref deadbeef);

                if (deadbeef == 0xdeadbeef)
                {
                    DravatroSerializer<string>.Read(reader, ref md5);

                    long pos = reader.BaseStream.Position;

                    // Hashes from just after the stored checksum to the end, the same range that
                    // WriteSaveGame hashed.
                    string embeddedMD5 = GetMD5HashFromFile(storage, pos, readerStream.Length - pos);

                    if (md5 != embeddedMD5)
                    {
                        return false;
                    }

                    DravatroSerializer<int>.Read(reader, ref version);
                    DravatroSerializer<string>.Read(reader, ref saveID);
                    DravatroSerializer<string>.Read(reader, ref saveDeviceId);
                }
                else
                {
                    // Rewound because, in this layout, the first four bytes already belong to the
                    // ID string.
                    reader.BaseStream.Position = 0;
                    DravatroSerializer<string>.Read(reader, ref saveID);
                    DravatroSerializer<string>.Read(reader, ref saveDeviceId);
                }

                // The component reads its own payload; an exception it throws makes this return
                // false.
                i_Reader(reader);
            }
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The reset hook given to SaveGameManager does nothing.
    /// </summary>
    private void ResetData()
    {
    }

    /// <summary>
    /// Copies m_UserSave into a string dictionary; the cast requires every value to be a string, or
    /// it throws.
    /// </summary>
    private void SaveGame(BinaryWriter ao_OutputStream)
    {
        m_LocalSave.Clear();
        foreach (KeyValuePair<string, object> entry in m_UserSave)
        {
            m_LocalSave.Add(entry.Key, (string)entry.Value);
        }

        // LAST_DEVICE is left empty unless the user is logged in and saving is allowed.
        if (Singleton<LoginManager>.Instance.m_IsLoggedIn && !m_DontSave)
        {
            m_LocalSave[LAST_DEVICE] = ServerRequestManager.GetSafeDeviceID();
        }
        else
        {
            m_LocalSave[LAST_DEVICE] = string.Empty;
        }


        // Restamped on every local save; this is the local date that LoadGame_Callback compares
        // with the server's SAVE_DATE.
        m_LocalSave[SAVE_DATE] = ServerTime.UtcNow.Ticks.ToString();

        // The serializer cannot write Dictionary<string, object>, so only strings are stored locally.
        DravatroSerializer<Dictionary<string, string>, string, string>.Write(ao_OutputStream, m_LocalSave);

        // Empty when no user ID is known; LoadGame_Callback needs it to match before it picks the
        // local copy.
        m_LocalUserID = (m_LoadGameState != null && m_LoadGameState.userId != null) ? m_LoadGameState.userId : string.Empty;
        DravatroSerializer<string>.Write(ao_OutputStream, m_LocalUserID);
    }

    /// <summary>
    /// Reads the dictionary, then the user ID, in the same order SaveGame writes them.
    /// </summary>
    private void LoadGame(BinaryReader ao_InputStream)
    {
        // The serializer cannot read Dictionary<string, object>, so only strings are stored locally.
        DravatroSerializer<Dictionary<string, string>, string, string>.Read(ao_InputStream, ref m_LocalSave);
        DravatroSerializer<string>.Read(ao_InputStream, ref m_LocalUserID);
    }


    //MD5 to define uniqueness of savefiles
    public string GetMD5HashFromFile(byte[] i_Buffer, long i_StartOffset, long i_size)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        byte[] md5Bytes = md5.ComputeHash(i_Buffer, (int)i_StartOffset, (int)i_size);
        for (int i = 0; i < md5Bytes.Length; i++)
        {
            sb.Append(md5Bytes[i].ToString("x2"));
        }
        return sb.ToString();
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// Gives the player's texts by LocID, read once from Resources/Localization.json beside the game.
/// </summary>
public class LocalizationManager : Singleton<LocalizationManager>
{
    Dictionary<string, string> m_Texts = null;

    public string GetString(LocID i_ID)
    {
        if (m_Texts == null)
            m_Texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.json")));

        return m_Texts[i_ID.ToString()];
    }
}

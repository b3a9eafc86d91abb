using System.Collections.Generic;
using RenneVan;

/// <summary>
/// The sounds and music that are playing. Nothing is heard: the game has no audio device here.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    HashSet<AudioID_Global> m_Playing = new HashSet<AudioID_Global>();

    public void Play(AudioID_Global i_ID)
    {
        m_Playing.Add(i_ID);
    }

    public bool IsPlaying(AudioID_Global i_ID)
    {
        return m_Playing.Contains(i_ID);
    }

    public void Stop(AudioID_Global i_ID)
    {
        m_Playing.Remove(i_ID);
    }
}

using UnityEngine;

/// <summary>
/// Shared art of the game. The art is not part of the project, so it is blank.
/// </summary>
public class AssetManager : Singleton<AssetManager>
{
    public Texture2D m_DefaultFacebookProfile = new Texture2D();
}

using System.Collections.Generic;
using UnityEngine;
using Nurture;

/// <summary>
/// The kinds of sea animal that the park trains.
/// </summary>
public enum AnimalType
{
    Dolphin,
    Orca,
    Shark,
    Mermaid,
}

/// <summary>
/// The player's progress: each sea animal's energy, level and XP, and the stars of each show
/// level.
/// </summary>
public class ProgressionManager : Singleton<ProgressionManager>
{
    /// <summary>
    /// An animal's progress. Energy runs from 0 to 1; every m_XPPerLevel of XP is a level.
    /// </summary>
    [System.Serializable]
    public class SeaAnimal
    {
        public AnimalType m_AnimalType;
        public float m_Energy = 0.0f;
        public int m_Level = 1;
        public int m_XP = 0;
        public int m_XPPerLevel = 100;

        /// <summary>
        /// XP earned in the show being played, not yet applied.
        /// </summary>
        public int mCurrent_XP_Progression = 0;

        public SeaAnimalData Data = new SeaAnimalData();

        public void GainExp(int i_XP)
        {
            m_XP += i_XP;
            while (m_XP >= m_XPPerLevel)
            {
                m_XP -= m_XPPerLevel;
                m_Level++;
            }
        }
    }

    public static AnimalType m_CurrentAnimalType = AnimalType.Dolphin;
    public static int m_CurrentLevel = 0;

    public List<SeaAnimal> m_SeaAnimals = new List<SeaAnimal>();

    [Tooltip("Stars earned in each show level, by level index.")]
    public int[] m_LevelStars = new int[0];

    /// <summary>
    /// The animal of that type; one is added, fresh, the first time.
    /// </summary>
    public SeaAnimal GetSeaAnimal(AnimalType i_Type)
    {
        SeaAnimal l_animal = m_SeaAnimals.Find(a => a.m_AnimalType == i_Type);
        if (l_animal == null)
        {
            l_animal = new SeaAnimal();
            l_animal.m_AnimalType = i_Type;
            m_SeaAnimals.Add(l_animal);
        }
        return l_animal;
    }

    /// <summary>
    /// Energy stays within 0 and 1.
    /// </summary>
    public void ModifySeaAnimalEnergy(AnimalType i_Type, float i_Amount)
    {
        SeaAnimal l_animal = GetSeaAnimal(i_Type);
        l_animal.m_Energy = Mathf.Clamp01(l_animal.m_Energy + i_Amount);
    }

    public int GetStarsForLevel(int i_Level)
    {
        return i_Level >= 0 && i_Level < m_LevelStars.Length ? m_LevelStars[i_Level] : 0;
    }
}

/// <summary>
/// Art of a sea animal. The art is not part of the project, so it gives blank placeholders.
/// </summary>
[System.Serializable]
public class SeaAnimalData
{
    public NurturingObject nurturingObject = new NurturingObject();
    public ArtAsset m_IconResultAnimal = new ArtAsset();
}

/// <summary>
/// A reference to a piece of art; loading gives a blank one.
/// </summary>
[System.Serializable]
public class ArtAsset
{
    public T Load<T>() where T : Object, new()
    {
        return new T();
    }
}

/// <summary>
/// The animal's prefab for the nurture scene: a blank animal with its Animator, NurtureCharacter
/// and FashionCharacter, and a child "Input" collider over which a fish is fed.
/// </summary>
[System.Serializable]
public class NurturingObject
{
    public GameObject Instantiate()
    {
        GameObject l_animal = new GameObject("Animal");
        l_animal.SetActive(false);
        l_animal.AddComponent<Animator>();
        NurtureCharacter l_character = l_animal.AddComponent<NurtureCharacter>();
        l_animal.AddComponent<FashionCharacter>();

        GameObject l_input = new GameObject("Input");
        l_input.transform.SetParent(l_animal.transform);
        l_character.m_Input = l_input.AddComponent<Collider>();

        l_animal.SetActive(true);
        return l_animal;
    }
}

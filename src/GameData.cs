using UnityEngine;

/// <summary>
/// The game's areas and levels, loaded from Resources/GameData.json.
/// </summary>
[System.Serializable]
public class GameData : ISerializationCallbackReceiver
{
    public LevelAreaData[] Areas;

    /// <summary>
    /// The area after the given one, or null after the last.
    /// </summary>
    public LevelAreaData NextArea(LevelAreaData area)
    {
        int index = System.Array.IndexOf(Areas, area);

        if (index >= 0 && index + 1 < Areas.Length)
        {
            return Areas[index + 1];
        }

        return null;
    }

    public void OnBeforeSerialize()
    {
    }

    public void OnAfterDeserialize()
    {
        foreach (LevelAreaData area in Areas)
        {
            foreach (LevelData level in area.Levels)
            {
                level.SetArea(area);
            }
        }
    }
}

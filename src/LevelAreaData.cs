/// <summary>
/// A named group of levels; SelectLevel's index counts through them.
/// </summary>
[System.Serializable]
public class LevelAreaData
{
    public string Name;
    public LevelData[] Levels;
}

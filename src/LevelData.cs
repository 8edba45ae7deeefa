[System.Serializable]
public class LevelData
{
    /// <summary>
    /// Order matches RewardProgressBar's colours.
    /// </summary>
    public enum Medal
    {
        NoMedal,
        Bronze,
        Silver,
        Gold
    }

    public SceneData SceneData;
    public bool GoldBoss;
    /// <summary>
    /// Null for a level without tutorials.
    /// </summary>
    public TutorialData TutorialData;

    /// <summary>
    /// Set by GameData after loading.
    /// </summary>
    public LevelAreaData Area { get; private set; }

    internal void SetArea(LevelAreaData area)
    {
        Area = area;
    }

    public bool IsGoldBossLevel()
    {
        return GoldBoss;
    }
}

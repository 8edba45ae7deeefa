[System.Serializable]
public class SceneData
{
    public string Name;
    public float TimeLimit;
    /// <summary>
    /// Seconds left at the end that earn each medal.
    /// </summary>
    public float GoldTimeLimit;
    public float SilverTimeLimit;
    public float BronzeTimeLimit;
}

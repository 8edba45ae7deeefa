[System.Serializable]
public class TutorialData
{
    /// <summary>
    /// Order matches Tutorials' array; None means none left.
    /// </summary>
    public enum Type
    {
        RedButton,
        BlueButton,
        Colour,
        None
    }

    public Type NextTutorial;

    public void MoveToNextTutorial()
    {
        if (NextTutorial != Type.None)
        {
            NextTutorial = (Type)((int)NextTutorial + 1);
        }
    }
}

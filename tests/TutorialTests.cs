/*
 * Plays through the first level's tutorial sequence, pressing buttons with down and up commands,
 * and checks that each step shows only after the previous action. It also checks that the element
 * buttons and the left arrow key recolour elements only while held.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
    const string Tutorials = "UI/HUDScreen/Tutorials/";
    const string Gameplay = "UI/HUDScreen/GameplayRoot/";

    [Fact]
    public void TutorialsRunInTurnEachWaitingForItsAction()
    {
        Boot();
        // 4.3 s after Play, the red-button tutorial is up with its own copy of the red button,
        // while the gameplay one stays hidden.
        Run("wait 3\nclick UI/LevelSelectScreen/ScrollView/Z01_L01\nwait 2\nclick UI/LevelIntroScreen/PlayButton\nwait 4.3");
        Assert.True(IsActive(Tutorials + "RedButtonTutorial"));
        Assert.True(IsActive(Tutorials + "ButtonRoot/RedButton"));
        Assert.False(IsActive(Gameplay + "RedButton"));

        // Pressing the tutorial's button does not end its step at once; 2 s more bring back the
        // gameplay red button and show the blue step.
        Run("down " + Tutorials + "ButtonRoot/RedButton\nup " + Tutorials + "ButtonRoot/RedButton\nwait 0.5");
        Assert.True(IsActive(Tutorials + "RedButtonTutorial"));
        Run("wait 2");
        Assert.True(IsActive(Gameplay + "RedButton"));
        Assert.True(IsActive(Tutorials + "ButtonRoot/BlueButton"));

        Run("down " + Tutorials + "ButtonRoot/BlueButton\nup " + Tutorials + "ButtonRoot/BlueButton\nwait 4");
        Assert.True(IsActive(Tutorials + "ColourTutorial"));
        // The colour step turns on a tutorial camera in the level.
        Assert.True(IsActive("Level/TutorialCamera"));

        Run("down " + Gameplay + "RedButton\nup " + Gameplay + "RedButton\nwait 1");
        Assert.False(IsActive("UI/HUDScreen/Tutorials"));
        Assert.False(IsActive("Level/TutorialCamera"));
        // Pressing the real red button finishes the tutorials, and the level timer then reads
        // below 30.
        Assert.True(GameController.Instance.CurrentLevel.TimeLeft < 30.0f);

        // Shown with no element of its target's name, it waits without failing.
        ColourTutorial lost = new GameObject("LostTutorial", typeof(ColourTutorial)).GetComponent<ColourTutorial>();
        lost.Show(null);
        Run("wait 0.1");
        Assert.False(lost.IsComplete());
    }

    [Fact]
    public void ElementButtonsChangeEveryElementWhileHeld()
    {
        PlayLevel("A_01");
        InteractiveElement red = GameObject.Find("RedElement").GetComponent<InteractiveElement>();
        InteractiveElement blue = GameObject.Find("BlueElement").GetComponent<InteractiveElement>();

        // While the red button is held the blue element turns red, and releasing puts it back.
        Run("down " + Gameplay + "RedButton");
        Assert.Equal(InteractiveElement.InteractiveElementType.Red, blue.ElementType);
        Run("up " + Gameplay + "RedButton");
        Assert.Equal(InteractiveElement.InteractiveElementType.Blue, blue.ElementType);

        // Holding the left arrow makes the two elements match, and releasing returns each to its
        // own colour.
        Input.PressKey(KeyCode.LeftArrow);
        Run("wait 0.04");
        Assert.Equal(red.ElementType, blue.ElementType);
        Input.ReleaseKey(KeyCode.LeftArrow);
        Run("wait 0.04");
        Assert.Equal(InteractiveElement.InteractiveElementType.Red, red.ElementType);
        Assert.Equal(InteractiveElement.InteractiveElementType.Blue, blue.ElementType);
    }
}

using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void BootShowsSplashThenLevelSelectWithMusic()
    {
        Boot();
        Assert.True(IsActive("UI/CompanySplashScreen"));

        Run("wait 3");

        Assert.True(IsActive("UI/LevelSelectScreen"));
        Assert.False(IsActive("UI/CompanySplashScreen"));
        Assert.Contains("Playlist started: Music", Log.ToString());
    }
}

/*
 * Follows the boot splash into level select. The count of music playlist starts in the log proves
 * the hand-over happens exactly once, whether the splash is left to run or is skipped before or
 * during the movie.
 */
using System.Text.RegularExpressions;

using UnityEngine.Video;
using Xunit;

public class StartTests : GameTest
{
    int PlaylistStarts => Regex.Matches(Log.ToString(), "Playlist started: Music").Count;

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

    [Fact]
    public void TimerSkipAfterTheMovieEndedDoesNotLeaveAgain()
    {
        Boot();
        // Seven seconds covers the whole splash, and a second playlist start would mean it was
        // left twice.
        Run("wait 7");

        Assert.Equal(1, PlaylistStarts);
        Assert.True(IsActive("UI/LevelSelectScreen"));
    }

    [Fact]
    public void SkipBeforeTheMovieStartsEndsTheSplash()
    {
        Boot();
        // As the splash's own timer calls it when the movie is slow to load.
        Find<CompanySplashScreen>("UI/CompanySplashScreen").Skip();

        Run("wait 7");
        Assert.True(IsActive("UI/LevelSelectScreen"));
        Assert.Equal(1, PlaylistStarts);
    }

    [Fact]
    public void SkipWhileTheMoviePlaysEndsTheSplash()
    {
        Boot();
        VideoPlayer movie = Find<VideoPlayer>("UI/CompanySplashScreen/movie");
        // Polls in 0.04 s steps, up to 60 of them, until the movie is playing.
        for (int frame = 0; frame < 60 && !movie.isPlaying; frame++)
        {
            Run("wait 0.04");
        }
        Assert.True(movie.isPlaying);

        // As the splash's own timer calls it, with no frame for the clip to end by itself.
        Find<CompanySplashScreen>("UI/CompanySplashScreen").Skip();
        // Skip stops the movie and starts the music at once, before any frame runs.
        Assert.False(movie.isPlaying);
        Assert.Equal(1, PlaylistStarts);

        Run("wait 7");
        Assert.True(IsActive("UI/LevelSelectScreen"));
        Assert.Equal(1, PlaylistStarts);
    }
}

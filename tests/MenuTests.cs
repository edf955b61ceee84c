using Xunit;

/// <summary>Jobs 1 to 4 and 12: main menu, sound settings, level selection, gun store, Home.</summary>
public class MenuTests
{
    [Fact]
    public void MainMenuShowsFirstRunCashAndOpensLevelSelection()
    {
        using var s = new Session();
        Assert.Contains("TotalCash: \"1000\"", s.Run("show TotalCash"));
        Assert.Contains("scene LevelSelection", s.Run("call MainMenuUIManager MainMenuUIController SMode", "wait 0.1"));
        Assert.Equal("SMode", UnityEngine.PlayerPrefs.GetString("SceneName"));
    }
}

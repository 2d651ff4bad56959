/*
 * Drives the main menu, store and level select through Play's commands, and checks the panels
 * shown, PlayerPrefs defaults and changes, the quit flag, audio volume and printed output. The
 * last test also calls the gun price and gun pref helpers directly.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Runs the command, then show Canvas, and keeps only the lines indented by exactly two spaces,
    /// trimmed and joined with commas. A screen whose only such line is two spaces followed by
    /// Store gives Store.
    /// </summary>
    static string Panels(string command) => string.Join(",", Run(command, "show Canvas").Split('\n')
        .Where(line => line.StartsWith("  ") && line[2] != ' ').Select(line => line.Trim()));

    [Fact]
    public void FirstLaunchSetsTheDefaultsAndTheNextRunKeepsChanges()
    {
        string[] prefs = { "coins", "music", "playerlevel", "gun1", "gun2", "gun3", "gun4", "activegun", "levelunlock0" };
        Assert.Equal(new[] { 1000, 1, 1, 1, 0, 0, 0, 1, 1 }, prefs.Select(PlayerPrefs.GetInt));
        Run("press Audio");
        // Launch keeps the prefs file, which only Play's constructor deletes, so the music setting
        // must survive the new run.
        Launch();
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void MainMenuButtonsShowOnePanelEach()
    {
        Assert.Equal("LevelSelect", Panels("press Normal"));
        Assert.Equal("MainMenu", Panels("press Back"));
        Assert.Equal("Store", Panels("press Shop"));
        Assert.Equal("MainMenu", Panels("press Back"));
        Assert.Equal("EndlessMenu", Panels("press Endless"));
    }

    [Fact]
    public void QuitButtonAndEscapeEndTheGame()
    {
        Run("press Quit");
        Assert.True(Engine.quit);
        Launch();
        Run("key escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void AudioTurnsTheMusicOffAndOn()
    {
        Run("press Audio");
        Assert.Equal(0, AudioListener.volume);
        Run("press Audio");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void MoreAndRateOpenTheirAddresses()
    {
        string screen = Run("press More", "press Rate");
        Assert.Contains("open https://play.google.com/store/apps/dev?id=0000000000000000000", screen);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.bralaza.stickman.adventure", screen);
    }

    [Fact]
    public void RewardedVideoAddsCoins()
    {
        Assert.Contains("ad: video shown", Run("press Rewarded"));
        // Advertisement.Show with options reports Finished here, so the reward always lands: 1100
        // is the 1000 start plus 100.
        Assert.Equal(1100, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void LevelSelectLocksLevelsShowsStarsAndSlides()
    {
        PlayerPrefs.SetInt("levelstars1", 2);
        string screen = Run("press Normal", "show LevelButtons");
        // With levelstars1 at 2, Star1 and Star2 are white and Star3 is grey at 0.2. Btn1 is open
        // through the default levelunlock0.
        Assert.Contains("Btn1 [button]\n    Stars\n      Star1 RGBA(1, 1, 1, 1)\n      Star2 RGBA(1, 1, 1, 1)\n      Star3 RGBA(0.2, 0.2, 0.2, 1)", screen);
        Assert.Equal(19, Regex.Matches(screen, @"Btn\d+ \[locked\]\n").Count);
        Assert.Contains("scene MainMenu", Run("press Btn2", "show LevelSelect"));
        Run("press Right", "wait 2");
        // wait 2 lets the slide finish. Precision 0 compares x rounded to a whole number.
        Assert.Equal(-796, GameObject.Find("LevelButtons").transform.localPosition.x, 0);
        Run("press Left", "wait 2");
        Assert.Equal(0, GameObject.Find("LevelButtons").transform.localPosition.x, 0);
    }

    [Fact]
    public void LevelButtonsLoadTheirSceneAndLevelNumber()
    {
        Unlock(3);
        Unlock(13);
        Assert.Contains("scene NormalMode scifi", Run("press Normal", "press Btn3", "show Player"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelno"));
        Assert.Contains("scene Normal desert", Run("press Pause", "press MainMenu", "press Normal", "press Btn13", "show Player"));
        // Btn13 also leaves levelno at 3, while loading the desert scene instead of scifi.
        Assert.Equal(3, PlayerPrefs.GetInt("levelno"));
    }

    [Fact]
    public void StoreItemsReadBuyThenEquipOrEquiped()
    {
        Assert.Equal(3, Regex.Matches(Run("press Shop", "show Store"), "ButtonText \"BUY\"").Count);
        PlayerPrefs.SetInt("hatunlock", 1);
        PlayerPrefs.SetInt("glasessunlock", 1);
        PlayerPrefs.SetInt("glasessEquip", 1);
        // Item 6 reads EQUIP once unlocked, and Item 7 reads Equiped once also equipped. The
        // spelling must match exactly.
        Assert.Contains("Item 6\n    ButtonText \"EQUIP\"\n  Item 7\n    ButtonText \"Equiped\"\n  Item 8\n    Name \"Boots\"\n    Price \"\"\n    ButtonText \"BUY\"",
            Run("show Store"));
    }

    [Fact]
    public void GunPricesStatsAndPrefNamesFollowTheActiveGun()
    {
        PlayerPrefs.SetInt("activegun", 2);
        PlayerPrefs.SetInt("gun2", 4);
        string screen = Run("press Normal", "press Btn1", "hold Shoot", "wait 2", "show InGameUi");
        Assert.Contains("/528", screen);
        // With gun2 at 4, the maximum reads 528, and two seconds of shooting leave 518, which is
        // 10 fewer.
        Assert.Equal(518, Shown(screen, "Bullets"));
        Assert.Equal(12500, StaticValuesOfGame.GetGunPrice(2));
        // A gun number without a price gives 0. Unknown pref names give 0, and unknown numbers
        // give an empty string.
        Assert.Equal(0, StaticValuesOfGame.GetGunPrice(5));
        Assert.Equal(3, PlayerPrefsHandler.GetGunNumberFromPref("gun3"));
        Assert.Equal(0, PlayerPrefsHandler.GetGunNumberFromPref("coins"));
        Assert.Equal("gun4", PlayerPrefsHandler.GetGunPrefFromNumber(4));
        Assert.Equal("", PlayerPrefsHandler.GetGunPrefFromNumber(0));
    }
}

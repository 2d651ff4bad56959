/*
 * Plays whole missions through Play's typed commands and checks the game-over and in-game texts,
 * the PlayerPrefs keys for unlocks, stars and coins, and the printed ad lines. Each test starts on
 * a fresh prefs file, opens later levels with Unlock, presses Normal and a level button, then
 * holds Shoot and waits. Numbers come back through Shown, which takes the last match.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void KillMissionIsWonUnlocksTheNextLevelAndShowsOneAd()
    {
        string screen = Run("press Normal", "press Btn1", "hold Shoot", "wait 100", "show GameOverMenu");
        Assert.Contains("Heading \"YOU WON!\"", screen);
        Assert.Contains("Objective \"You have Killed 15 Enemies.\"", screen);
        // Run gathers all console output of its commands, so Single fails unless the ad line was
        // printed exactly once.
        Assert.Single(Regex.Matches(screen, "ad: video shown"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelunlock1"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelstars1"));
        Run("press Restart");
        Assert.False(StaticValuesOfGame.hasAdShown);
    }

    [Fact]
    public void SurviveMissionIsWonAfterItsTime()
    {
        Unlock(4);
        // The mission is not won after 44 waited seconds but is won after 46, so the survival time
        // ends in between.
        Assert.DoesNotContain("GameOverMenu", Run("press Normal", "press Btn4", "hold Shoot", "wait 44", "show Canvas"));
        Assert.Contains("Heading \"YOU WON!\"", Run("wait 2", "show GameOverMenu"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelunlock4"));
    }

    [Fact]
    public void RescueIsWonWithTheAllyUnhurtAndLostWhenItArrivesHurt()
    {
        Unlock(7);
        Assert.Contains("Heading \"YOU WON!\"", Run("press Normal", "press Btn7", "hold Shoot", "wait 40", "show GameOverMenu"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelstars7"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelunlock7"));
        Run("press Restart");
        // Setting the ally's health directly makes it arrive hurt. Contains is case-sensitive, so
        // this heading must match exactly.
        GameObject.Find("Ally(Clone)").GetComponent<AllyController>().health = 50;
        Assert.Contains("Heading \"You Lose!\"", Run("hold Shoot", "wait 40", "show GameOverMenu"));
    }

    [Fact]
    public void BossMissionSpawnsTheBossOnceAndIsWonWhenItDies()
    {
        Unlock(10);
        // Single fails if a second boss spawns or if any other Enemies line contains Boss.
        Assert.Single(Regex.Matches(Run("press Normal", "press Btn10", "wait 10", "show Enemies"), "Boss"));
        Assert.Contains("You are a Legend.", Run("hold Shoot", "wait 60", "show GameOverMenu"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelstars10"));
    }

    [Fact]
    public void WonDesertLevelOpensTheNextDesertLevel()
    {
        Unlock(11);
        Run("press Normal", "press Btn11", "hold Shoot", "wait 100");
        Assert.Equal(3, PlayerPrefs.GetInt("levelstars11"));
        string screen = Run("press MainMenu", "press Normal", "show LevelButtons");
        Assert.Contains("Btn12 [button]", screen);
        Assert.Contains("Btn13 [locked]", screen);
    }

    [Fact]
    public void PlayerWearsEquippedItemsMovesByJoystickAndShootingKills()
    {
        PlayerPrefs.SetInt("hatunEquip", 1);
        PlayerPrefs.SetInt("glasessEquip", 1);
        PlayerPrefs.SetInt("playerlevel", 3);
        string screen = Run("press Normal", "press Btn1", "show");
        // The equipped items appear as Hat and Glasses2, between BarrelRight and Enemies in the
        // listing.
        Assert.Contains("BarrelRight\n  Hat\n  Glasses2\nEnemies", screen);
        Assert.Contains("Health 530/530", screen);
        Assert.Contains("RunningSpeed=1 TurningSpeed=-1", Run("drag -100 60", "show Player"));
        Assert.Contains("RunningSpeed=0 TurningSpeed=0", Run("release Joystick", "show Player"));
        screen = Run("hold Shoot", "wait 11", "show InGameUi");
        Assert.Contains("Kills \"001\"", screen);
        Assert.Contains("Coins \"00010\"", screen);
        // Worked example: 505 - 11 * 3 = 472. The int precision 1 makes xUnit compare both values
        // rounded to one decimal place.
        Assert.Equal(505 - 11 * 3, Shown(screen, "Bullets"), 1);
        Assert.True(GameObject.Find("Player").transform.forward.x > 0.9f);
    }

    [Fact]
    public void PlayerDeathSlowsTheGameThenShowsGameOver()
    {
        Run("press Normal", "press Btn1");
        // Keeps showing Health until Shown reads 0 or less; the loop has no other exit.
        while (Shown(Run("show Health"), "Health") > 0)
        {
        }
        // Game over stays hidden for 9.8 waited seconds after death, with time at 0.3, and appears
        // by 10.
        Assert.DoesNotContain("GameOverMenu", Run("wait 9.8", "show Canvas"));
        Assert.Equal(0.3f, Time.timeScale);
        string screen = Run("wait 0.2", "show GameOverMenu");
        Assert.Contains("Heading \"YOU LOSE!\"\n  Objective \"Kill 15 Enemies without dying.\"", screen);
        Assert.Contains("Kills \"0\"\n  Coins \"0\"\n  Time \"00:", screen);
    }

    [Fact]
    public void PauseFreezesTimeAndShowsTheStatsUntilPlay()
    {
        string screen = Run("press Normal", "press Btn1", "wait 2", "press Pause", "wait 5", "show PausedMenu");
        // The timer still reads 00:02 after 5 seconds in pause and 00:03 one second after Play, so
        // paused time is not counted.
        Assert.Contains("Kills \"0\"\n  Coins \"0\"\n  Time \"00:02\"\n  Heading \"PAUSED\"\n  Objective \"Kill 15 Enemies without dying.\"", screen);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Timer \"00:03\"", Run("press Play", "wait 1", "show InGameUi"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartAndMainMenuKeepTheCoinsAndResetTheGame()
    {
        Run("press Normal", "press Btn1", "hold Shoot", "wait 12", "press Pause", "press Restart");
        // Restart saves the coins: the 1000 start plus the 10 earned in the first round.
        Assert.Equal(1010, PlayerPrefs.GetInt("coins"));
        Assert.Contains("Kills \"000\"\n  Coins \"00000\"\n  Timer \"00:00\"", Run("show InGameUi"));
        float coins = Shown(Run("hold Shoot", "wait 12", "press Pause", "show PausedMenu"), "Coins");
        Run("press MainMenu");
        Assert.Equal(1010 + coins, PlayerPrefs.GetInt("coins"));
        Assert.Contains("scene MainMenu", Run("show MainMenu"));
    }

    [Fact]
    public void SurvivalWavesGrowAndMainMenuKeepsTheBest()
    {
        string screen = Run("press Endless", "press Mode1", "hold Shoot", "wait 60", "press Pause", "show PausedMenu");
        float waves = Shown(screen, "Waves"), kills = Shown(screen, "Kills");
        Assert.True(waves > 1);
        Run("press MainMenu");
        Assert.Equal(waves, PlayerPrefs.GetInt("waves1"));
        Assert.Equal(kills, PlayerPrefs.GetInt("kills1"));
        // Precision 0 compares the stored time rounded to whole seconds.
        Assert.Equal(60, PlayerPrefs.GetFloat("time1"), 0);
        // Saved coins are the 1000 start plus 10 per kill.
        Assert.Equal(1000 + 10 * kills, PlayerPrefs.GetInt("coins"));
    }
}

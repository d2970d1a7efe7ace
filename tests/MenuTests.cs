/*
 * Each test starts a scene with game.Start, or with Load when a PlayerPrefs value must be set
 * before the scene's Awake, then drives it with taps, keys, releases and waits. It checks the
 * result through Application.loadedLevelName, PlayerPrefs, active flags and the lines printed to
 * the captured console, such as "play: BGSound music". PlayerPrefs and static flags outlive a
 * scene load, so a value stored in one step is read by the next scene. Tests must run one at a
 * time because they share the console and that static state.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The opening, the menu, level and character selection, sound settings and the soundtracks.
/// </summary>
public class MenuTests : GameTest
{
    [Fact]
    public void OpeningShowsIntroThenSplashThenLevelSelectionKeepingTheMusic()
    {
        game.Start("Intro");
        GameObject music = GameObject.Find("BGSound");
        // The two waits bracket the intro's end: still Intro at 0.9 s, SplashScreen by 1.1 s.
        game.Run(new StringReader("wait 0.9\n"));
        Assert.Equal("Intro", Application.loadedLevelName);
        game.Run(new StringReader("wait 0.2\n"));
        Assert.Equal("SplashScreen", Application.loadedLevelName);
        // The splash holds at 3.9 s in all (1.1 + 2.8) and has given way to LevelSelection by 4.1
        // s.
        game.Run(new StringReader("wait 2.8\n"));
        Assert.Equal("SplashScreen", Application.loadedLevelName);
        game.Run(new StringReader("wait 0.2\nshow BGSound\n"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        // The same object, not a fresh copy, survives both scene loads, so the music keeps
        // playing.
        Assert.Same(music, GameObject.Find("BGSound"));
        Assert.True(Printed("BGSound: active, position (0.00, 0.00, 0.00), euler (0.00, 0.00, 0.00)"));
    }

    [Fact]
    public void PlaySongLoopsTheChosenSoundtrack()
    {
        game.Start("Intro");
        // The index is passed as the string "1" and picks the second track, soundtrack2.
        game.Send("BGSound", "PlaySong", "1");
        Assert.True(Printed("play: BGSound soundtrack2"));
        Assert.True(Get<AudioSource>("BGSound").loop);
    }

    [Fact]
    public void MenuStartsTheMusicThenTappingPlayStartsLevel1()
    {
        game.Start("Menu");
        game.Wait(0.1f);
        Assert.True(Printed("play: BGSound music"));
        Assert.Equal("MenuPage", Application.loadedLevelName);
        // A release alone at Play's screen point, found by projecting it through Camera.main, does
        // not start the level; only the full tap does.
        Host.Release(Camera.main.WorldToScreenPoint(Find("Play").transform.position));
        game.Wait(0.1f);
        Assert.Equal("MenuPage", Application.loadedLevelName);
        game.Tap("Play");
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void MenuStopsTheMusicWhenItIsSwitchedOff()
    {
        // Load stores the switched-off flag before the Menu's Awake reads it.
        Load("Menu", () => PlayerPrefs.SetString("isMusic", "False"));
        game.Wait(0.1f);
        Assert.True(Printed("stop: BGSound"));
        Assert.DoesNotContain("play: BGSound", Output);
        Assert.Equal("MenuPage", Application.loadedLevelName);
    }

    [Fact]
    public void LevelIsBoughtPickedAndTakenOn()
    {
        game.Start("LevelSelection");
        game.Wait(0.1f);
        Assert.False(Find("Lock1").activeSelf);
        Assert.True(Find("Lock2").activeSelf);
        game.Tap("Buy2");
        Assert.Equal(45000, PlayerPrefs.GetInt("PlayerScore"));
        Assert.False(Find("Lock2").activeSelf);
        Assert.True(Find("UnLocked2").activeSelf);
        game.Tap("Level2");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.NotNull(GameObject.Find("LV2/Selected"));
        game.Tap("Next");
        game.Wait(0.6f);
        // Next slides the level row, so after 0.6 s LV1 sits at x = -6 to three decimals.
        Assert.Equal(-6, Find("LV1").transform.position.x, 3);
        Assert.True(Find("Prev").activeSelf);
        game.Tap("NextScene");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectionRefusesShortCoinsLockedLevelsAndNoPick()
    {
        game.Start("LevelSelection");
        game.Wait(0.1f);
        // With only 100 coins set on the component, Buy3 shows the popup instead of buying.
        Get<LevelSelectionUI>("LevelSelectionUI").totalCoin = 100;
        game.Tap("Buy3");
        Assert.True(Find("Lock3PopUp").activeSelf);
        Assert.Equal("True", PlayerPrefs.GetString("Level3"));
        game.Tap("Level3");
        // Tapping the still-locked Level3 leaves the stored pick at 0. So NextScene then shows
        // NotSelected and stays in LevelSelection.
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
        game.Tap("NextScene");
        Assert.True(Find("NotSelected").activeSelf);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        game.Key("Escape");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void CharacterIsBoughtPickedAndPlayed()
    {
        game.Start("MainMenu");
        // The coins and level are stored after Start. So the purchase sees 1000 coins, and Play
        // later loads Level3.
        PlayerPrefs.SetInt("PlayerScore", 1000);
        PlayerPrefs.SetInt("Level", 3);
        game.Tap("Ch2");
        // Ch2 is still locked, so the tap does not move the Selected marker.
        Assert.False(Find("Selected").activeSelf);
        game.Tap("Buy2");
        // Buying character 2 takes 300 coins: 1000 becomes 700.
        Assert.Equal(700, PlayerPrefs.GetInt("PlayerScore"));
        Assert.False(Find("Lock2").activeSelf);
        game.Tap("Ch2");
        Assert.Equal(1, PlayerPrefs.GetInt("Player"));
        Assert.Equal(Find("Ch2").transform.position, Find("Selected").transform.position);
        game.Tap("Next");
        game.Wait(0.6f);
        // Next slides the character row so that Ch1 ends at x = -10.
        Assert.Equal(-10, Find("Ch1").transform.position.x, 3);
        game.Tap("Play");
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void ABoughtCharacterStaysBoughtAfterMenu()
    {
        game.Start("MainMenu");
        PlayerPrefs.SetInt("PlayerScore", 1000);
        game.Tap("Buy2");
        // The scenes are loaded directly, not through buttons, to show that the purchase is kept
        // in PlayerPrefs across a round trip through Menu.
        Host.LoadScene("Menu");
        game.Wait(0.1f);
        Host.LoadScene("MainMenu");
        game.Wait(0.02f);
        Assert.False(Find("Lock2").activeSelf);
    }

    [Fact]
    public void CharacterMenuRefusesShortCoinsAndItsButtonsLoadTheirScenes()
    {
        game.Start("MainMenu");
        game.Tap("Buy3");
        Assert.True(Find("Lock3PopUp").activeSelf);
        Assert.Equal("True", PlayerPrefs.GetString("Player3"));
        // Each pair names a button and the scene it must load; the names are compared exactly,
        // including case.
        foreach (var (button, scene) in new[] { ("Help", "instruction"), ("Option", "settings"), ("Back", "LevelSelection"), ("BackToMain", "MainMenu"), ("Escape", "LevelSelection") })
        {
            // MainMenu is restarted on every pass so each press starts from the same scene; Escape
            // is sent as a key, not a tap.
            game.Start("MainMenu");
            if (button == "Escape")
                game.Key(button);
            else
                game.Tap(button);
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }

    [Fact]
    public void SettingsSwitchTheMusicOffAndOnAndGoBack()
    {
        game.Start("Intro");
        // Settings is loaded on top of Intro so that the BGSound object from Intro exists to be
        // paused and played.
        Host.LoadScene("Settings");
        game.Tap("musicOff");
        Assert.Equal("False", PlayerPrefs.GetString("isMusic"));
        Assert.False(Get<Renderer>("musicOn").enabled);
        Assert.True(Printed("pause: BGSound"));
        Assert.False(Get<AudioSource>("BGSound").isPlaying);
        game.Tap("musicOn");
        Assert.Equal("True", PlayerPrefs.GetString("isMusic"));
        Assert.True(Get<Renderer>("musicOn").enabled);
        Assert.True(Printed("play: BGSound music"));
        Assert.True(Get<AudioSource>("BGSound").isPlaying);
        game.Tap("soundOK");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsShowAStoredOffAndEscapeGoesBack()
    {
        game.Start("Intro");
        // The stored off flag is set before loading, and one 0.02 s frame lets Settings show it.
        PlayerPrefs.SetString("isMusic", "False");
        Host.LoadScene("Settings");
        game.Wait(0.02f);
        Assert.True(Get<Renderer>("musicOff").enabled);
        Assert.False(Get<Renderer>("musicOn").enabled);
        game.Key("Escape");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}

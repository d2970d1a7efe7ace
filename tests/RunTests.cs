/*
 * Each test starts Level1 or loads a level with prepared PlayerPrefs, steers with tilt, swipes,
 * keys and taps, and advances time in small waits. It then reads positions, collider sizes, pool
 * lists on the PathWay's ObjectPathCS, TextMesh texts and printed lines. Several tests wait in
 * 0.02 s steps in a loop so that they can react when the player reaches a given z. Game over is
 * reached by running 3 s with no input, which is enough to hit an obstacle.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The run, the track, coins and score, the in-game buttons and the countdown.
/// </summary>
public class RunTests : GameTest
{
    /// <summary>
    /// The Player's y while it runs on the track; positions are compared with it to three decimals.
    /// </summary>
    const float Standing = 6.296869f;

    Transform Player { get { return Find("Player").transform; } }

    [Fact]
    public void TheSavedCharacterRunsJumpsAndIsFollowed()
    {
        // The stored choice 2 must show Santa and hide ELF_Female.
        Load("Level1", () => PlayerPrefs.SetInt("Player", 2));
        Assert.True(Find("Santa").activeSelf);
        Assert.False(Find("ELF_Female").activeSelf);
        game.Tilt(1);
        game.Wait(0.5f);
        Transform player = Player, camera = Find("Main Camera").transform;
        Assert.Equal(Standing, player.position.y, 3);
        // More than 40 units in 0.5 s, so the run covers over 80 units a second.
        Assert.True(player.position.z > 40);
        // The camera follows 6 units behind in z and level with the player in x.
        Assert.Equal(player.position.z - 6, camera.position.z, 3);
        Assert.Equal(player.position.x, camera.position.x, 3);
        game.Swipe("up");
        game.Wait(0.1f);
        Assert.True(player.position.y > Standing + 0.2f);
        Assert.True(Get<Animation>("Player").IsPlaying("jump"));
        // One more second brings the jump back down to the standing height.
        game.Wait(1);
        Assert.Equal(Standing, player.position.y, 3);
    }

    [Fact]
    public void AnObstacleEndsTheRun()
    {
        game.Start("Level1");
        game.Wait(3);
        Assert.Contains("Hit Obstacles", Output);
        // The Player is gone and crash copies stand in its place; the three flags must all be set.
        Assert.Null(GameObject.Find("Player"));
        Assert.NotNull(GameObject.Find("PlayerCrash(Clone)"));
        Assert.NotNull(GameObject.Find("SkateCrash(Clone)"));
        Assert.True(Find("GameOver").activeSelf);
        Assert.True(Find("AdMob").activeSelf);
        var manager = Get<GameManager>("Main Camera");
        Assert.True(manager.isGameOver && manager.isIntertitialActivate && manager.isIntertitialActivate2);
    }

    [Fact]
    public void AJumpClearsAnEasyObstacle()
    {
        game.Start("Level1");
        var path = Get<ObjectPathCS>("PathWay");
        Transform player = Player;
        GameObject obstacle = null;
        // The search stops at z 200 so the loop ends even if no obstacle appears ahead.
        while (obstacle == null && player.position.z < 200)
        {
            game.Wait(0.02f);
            obstacle = path.obstaclesObject_activated_holder.FirstOrDefault(o => o.activeSelf && o.transform.position.z > player.position.z);
        }
        // The jump starts once the obstacle is 24 or fewer units ahead. Being more than 2 past it
        // 0.5 s later with no hit shows it was cleared.
        while (obstacle.transform.position.z - player.position.z > 24)
            game.Wait(0.02f);
        game.Key("Space");
        game.Wait(0.5f);
        Assert.DoesNotContain("Hit Obstacles", Output);
        Assert.True(player.position.z > obstacle.transform.position.z + 2);
    }

    [Fact]
    public void ASlideHalvesTheColliderUntilItEnds()
    {
        game.Start("Level1");
        game.Tilt(1);
        game.Wait(0.3f);
        var controller = Get<CharacterController>("Player");
        game.Swipe("down");
        game.Wait(0.04f);
        // The slide halves the height from 0.44 to 0.22 and lowers the centre to -0.16. After 1.1
        // s the height is back to 0.44, and the F key starts a slide too.
        Assert.Equal(0.22f, controller.height);
        Assert.Equal(-0.16f, controller.center.y);
        game.Wait(1.1f);
        Assert.Equal(0.44f, controller.height);
        Assert.Equal(Standing, Player.position.y, 3);
        game.Key("F");
        Assert.Equal(0.22f, controller.height);
    }

    [Fact]
    public void TiltSteersWithinTheTrackAndARightSwipeSpeedsUp()
    {
        game.Start("Level1");
        game.Tilt(-1);
        game.Wait(1);
        // Steering left stops at the track edge near x = -14. The yaw is read in 0..360, so a left
        // turn shows as 300 to 359.
        Assert.InRange(Player.position.x, -14.001f, -13);
        Assert.InRange(Player.eulerAngles.y, 300, 359);
        var run = Get<PlayerController>("Player");
        float speed = run.runSpeed;
        game.Swipe("right");
        game.Wait(0.02f);
        Assert.True(run.runSpeed > speed);
    }

    [Fact]
    public void TheTrackIsLaidAheadAsThePlayerPasses()
    {
        game.Start("Level1");
        var path = Get<ObjectPathCS>("PathWay");
        game.Wait(0.02f);
        // Eight track pieces lie 60 apart, at z = 0, 60, …, 420, on both paths, and the first
        // obstacles stand at 30, 90 and 150.
        float[] slots = Enumerable.Range(0, 8).Select(i => i * 60f).ToArray();
        Assert.Equal(slots, path.activated_holder.Select(p => p.transform.position.z).OrderBy(z => z));
        Assert.Equal(slots, path.leftPath_activated_holder.Select(p => p.transform.position.z).OrderBy(z => z));
        Assert.Equal(new[] { 30f, 90, 150 }, path.obstaclesObject_activated_holder.Where(o => o.activeSelf).Select(o => o.transform.position.z).OrderBy(z => z));
        game.Tilt(1);
        game.Wait(3);
        float z = Player.position.z;
        Assert.True(z > 250);
        Assert.Equal(Standing, Player.position.y, 3);
        // After 3 s past z 250, both paths must reach more than one piece ahead of the player.
        Assert.True(path.activated_holder.Max(p => p.transform.position.z) > z + 60);
        Assert.True(path.leftPath_activated_holder.Max(p => p.transform.position.z) > z + 60);
        Assert.Contains(path.obstaclesObject_activated_holder, o => o.activeSelf && o.transform.position.z > z);
        // Each piece's far end, z + 60, must lie beyond z - 30, so no piece trails the player by
        // more than 30.
        Assert.All(path.activated_holder, p => Assert.True(p.activeSelf && p.transform.position.z + 60 > z - 30));
    }

    [Fact]
    public void AHardObstacleJoinsAfterThirtySeconds()
    {
        game.Start("Level1");
        game.Tilt(1);
        var path = Get<ObjectPathCS>("PathWay");
        // 29.9 s and then 30.1 s bracket the 30-second mark at which one hard obstacle is counted.
        game.Wait(29.9f);
        Assert.Equal(0, path.obstacleActiveCount);
        game.Wait(0.2f);
        Assert.Equal(1, path.obstacleActiveCount);
        // The first hard obstacle now belongs to one of the ordinary obstacle pools.
        Assert.Contains(path.obstaclesObjectHard_deactivated_holder[0], path.obstaclesObject_deactivated_holder.Concat(path.obstaclesObject_activated_holder));
    }

    [Fact]
    public void CoinRowsUseSixKindsOnLevelFiveAndThreeElsewhere()
    {
        foreach (int level in new[] { 5, 1 })
        {
            // Level 5 runs first and level 1 second. Forty coin rows on each must show kinds 3 to
            // 5 only on level 5, and kind 0 on both.
            Load("Level" + level, () => PlayerPrefs.SetInt("Level", level));
            for (int i = 0; i < 40; i++)
                Find("PathWay").SendMessage("CoinStraight");
            Assert.Equal(level == 5, new[] { 3, 4, 5 }.Any(kind => Find("Coin" + kind + "(Clone)") != null));
            Assert.NotNull(Find("Coin0(Clone)"));
        }
    }

    [Fact]
    public void ACoinNearThePlayerIsCollectedOnceAndScoredOnce()
    {
        game.Start("Level1");
        game.Tilt(1);
        game.Wait(0.3f);
        // The coin is placed 5 units ahead and 1 below the player, close enough to be picked up in
        // 0.04 s.
        var coin = (GameObject)Object.Instantiate(Get<ObjectPathCS>("PathWay").collectObject[0], Player.position + new Vector3(0, -1, 5), Quaternion.identity);
        game.Wait(0.04f);
        // A destroyed Unity object compares as false.
        Assert.False(coin);
        GameObject effect = Find("CoinEffect(Clone)");
        game.Wait(0.1f);
        Assert.True(effect && effect.transform.position.y > Standing);
        game.Wait(2);
        // Exactly one "sound: coin" line and a score of 4 show the coin was taken and counted
        // once.
        Assert.Single(Output.Split('\n'), line => line.Trim() == "sound: coin");
        Assert.Equal("4", Get<TextMesh>("Score").text);
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentScore"));
    }

    [Fact]
    public void CoinsSpinAPassedCoinGoesAndTheDistanceIsShown()
    {
        game.Start("Level1");
        game.Tilt(1);
        game.Wait(0.3f);
        GameObject prefab = Get<ObjectPathCS>("PathWay").collectObject[1];
        // One coin is placed 8 units aside and 1 behind, to be removed as passed. The other is 500
        // ahead, to be watched spinning.
        var passed = (GameObject)Object.Instantiate(prefab, Player.position + new Vector3(-8, 0, -1), Quaternion.identity);
        var ahead = (GameObject)Object.Instantiate(prefab, Player.position + new Vector3(-8, 0, 500), Quaternion.identity);
        game.Wait(0.2f);
        Assert.False(passed);
        Assert.Contains("C o i n d e s t r o y e d", Output);
        Assert.DoesNotContain("sound: coin", Output);
        Assert.True(ahead.transform.eulerAngles.y > 0);
        float run = Get<Distance>("DistanceText").distanceTravelled;
        Assert.True(run > 40);
        // The text shows the rounded distance and the pref stores it truncated: 41.6 would show
        // "42" and store 41.
        Assert.Equal(Mathf.Round(run).ToString(), Get<TextMesh>("DistanceText").text);
        Assert.Equal((int)run, PlayerPrefs.GetInt("Distance"));
    }

    [Fact]
    public void PauseContinueAndTick()
    {
        game.Start("Level1");
        game.Tilt(1);
        game.Wait(0.5f);
        game.Tap("PauseButton");
        // Pause freezes time and slides PauseScreen to x 0.4; Continue restores time and moves it
        // back to x 6.4.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0.4f, Find("PauseScreen").transform.position.x, 3);
        game.Tap("Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(6.4f, Find("PauseScreen").transform.position.x, 3);
        game.Tap("Sound_Off");
        // The tick mark moves between y -20.5 for sound off and y 18.5 for sound on.
        Assert.Equal(-20.5f, Find("tick").transform.position.y, 3);
        game.Tap("Sound_On");
        Assert.Equal(18.5f, Find("tick").transform.position.y, 3);
        Assert.True(Printed("sound: tap"));
    }

    [Fact]
    public void PauseStopsTheRunUntilTheSecondTap()
    {
        game.Start("Level1");
        game.Tilt(1);
        game.Wait(0.2f);
        game.Tap("PauseButton");
        float z = Player.position.z;
        game.Wait(1);
        // With the pause on, a full second of waiting leaves z exactly unchanged.
        Assert.Equal(z, Player.position.z);
        game.Tap("PauseButton");
        game.Wait(0.1f);
        Assert.True(Player.position.z > z);
    }

    [Fact]
    public void ThePauseScreenHoldsBackToMainMenuAlone()
    {
        game.Start("Level1");
        game.Tap("PauseButton");
        game.Tap("Reset");
        // On the pause screen Reset prints nothing, and only BackToMainMenu acts, also setting
        // time back to 1.
        Assert.False(Printed("Reset"));
        game.Tap("BackToMainMenu");
        Assert.Equal("MenuPage", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameOverButtonsLoadTheirScenesAndLinks()
    {
        game.Start("Level1");
        game.Wait(3);
        game.Tap("facebook");
        game.Tap("twitter");
        Assert.True(Printed("url: https://www.facebook.com/almeVel?ref=hl"));
        Assert.True(Printed("url: https://twitter.com/almeVel"));
        foreach (var (button, scene) in new[] { ("MainMenu", "MainMenu"), ("Settings", "Settings"), ("Credits", "Credits"), ("Store", "menupage"), ("PlayGame", "Level1"), ("Reset", "Level1") })
        {
            game.Start("Level1");
            game.Wait(3);
            game.Tap("PauseButton");
            // Only the output printed after this tap is searched, with carriage returns removed,
            // so an earlier scene line cannot match.
            string before = Output;
            game.Tap(button);
            Assert.Contains("scene: " + scene + "\n", Output.Substring(before.Length).Replace("\r", ""));
            Assert.Equal(1, Time.timeScale);
        }
        // The last pass tapped Reset, which restarted Level1, so the player moves forward again.
        game.Wait(0.5f);
        Assert.True(Player.position.z > 0);
    }

    [Fact]
    public void CountdownGoesThreeTwoOneGoThenBlank()
    {
        game.Start("Level1");
        game.Tilt(1);
        var text = Get<TextMesh>("Countdown");
        var seen = new List<string>();
        // 220 steps of 0.02 s give 4.4 s. Each change of the countdown text is recorded, and
        // startGame must stay false while 3, 2 and 1 are shown.
        for (int i = 0; i < 220; i++)
        {
            game.Wait(0.02f);
            if (seen.Count == 0 || seen[seen.Count - 1] != text.text)
                seen.Add(text.text);
            if (seen.Count < 4)
                Assert.False(OneTwoThree.startGame);
        }
        Assert.True(OneTwoThree.startGame);
        Assert.Equal(new[] { "3", "2", "1", "Go", "" }, seen);
    }
}

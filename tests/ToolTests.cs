/*
 * Each test starts the Credits scene, adds a named object carrying one component by its class
 * name, sets the tilt or the acceleration, waits and checks the object's position or rotation. The
 * pool test calls coinRotate's methods directly, and the info test reads Host.Drawn and clicks a
 * button by its label.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The tilt components, the coin pool and the iTween info panel, each added to an empty scene
/// as the editor would.
/// </summary>
public class ToolTests : GameTest
{
    [Fact]
    public void TiltMovesAndTurnsTheTiltComponents()
    {
        game.Start("Credits");
        GameObject cube = game.Add("Cube", "Accel");
        GameObject dial = game.Add("Dial", "AccelSensor");
        GameObject turn = game.Add("Turn", "TiltCSharp");
        game.Tilt(0.5f);
        game.Wait(1);
        Assert.Equal(5, cube.transform.position.z, 2);
        // The ranges leave room for the dial and the turn to ease toward a half tilt in one
        // second.
        Assert.InRange(dial.transform.eulerAngles.y, 5, 11.25f);
        Assert.InRange(turn.transform.eulerAngles.y, 10, 22.5f);
    }

    [Fact]
    public void AccelSensorIgnoresTiltWithinItsDeadzone()
    {
        game.Start("Credits");
        GameObject dial = game.Add("Dial", "AccelSensor");
        // A tilt of 0.05 lies inside the dead zone, so the dial stays at 0.
        game.Tilt(0.05f);
        game.Wait(1);
        Assert.Equal(0, dial.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void AccelControlFollowsTheForwardTiltUpToItsBound()
    {
        game.Start("Credits");
        var control = game.Add("Bar", "ACCELControl").GetComponent<ACCELControl>();
        control.objectSpeed = 10;
        control.xRestriction = new Vector2(-3, 3);
        control.transform.position = new Vector3(0, 2, 5);
        // The forward tilt drives x up to the 3 bound within 1.1 s, while y and z keep exactly 2
        // and 5.
        Host.Acceleration = new Vector3(0, -0.5f, -1);
        game.Wait(0.1f);
        Assert.InRange(control.transform.position.x, 0.1f, 2.9f);
        game.Wait(1);
        Assert.Equal(new Vector3(3, 2, 5), control.transform.position);
    }

    [Fact]
    public void CoinPoolHandsOutAPutAwayCoinAgain()
    {
        game.Start("Credits");
        var pool = game.Add("Pool", "coinRotate").GetComponent<coinRotate>();
        // An inactive prefab lets the test see the pool reactivate a coin.
        pool.coinPrefab = new GameObject("CoinPrefab");
        pool.coinPrefab.SetActive(false);
        GameObject first = pool.InstantiateCoin(new Vector3(1, 0, 0), Quaternion.identity);
        GameObject second = pool.InstantiateCoin(new Vector3(2, 0, 0), Quaternion.identity);
        Assert.NotSame(first, second);
        pool.DestroyCoin(first);
        Assert.False(first.activeSelf);
        GameObject again = pool.InstantiateCoin(new Vector3(3, 0, 0), Quaternion.identity);
        Assert.Same(first, again);
        Assert.True(again.activeSelf);
        Assert.Equal(3, again.transform.position.x);
        // Two coins were made and the first was reused, so the pool holds two.
        Assert.Equal(2, pool.coinPool.Count);
    }

    [Fact]
    public void SampleInfoDrawsItsPanelAndItsButtonOpensTheAddress()
    {
        game.Start("Credits");
        game.Add("Info", "SampleInfo");
        game.Wait(0.1f);
        Assert.Contains(Host.Drawn, row => row.StartsWith("iTween can spin"));
        // The button is found by its label text, the address it opens.
        game.Click("http://itween.pixelplacement.com");
        Assert.True(Printed("url: http://itween.pixelplacement.com"));
    }
}

/*
 * Checks menu scripts one frame at a time through the Scene base: aircraft select screens, quality
 * and mute buttons, interstitial requests, a spinning beacon and cloud draw order. Screen fields
 * are set through reflection by name, because each theory row is a different script type.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// Creates the script with its parameterless constructor and attaches it to a new object named
    /// after the type, so that all theory rows can share one test body.
    /// </summary>
    static Component Script(Type type)
    {
        return new GameObject(type.Name).Add((Component)Activator.CreateInstance(type));
    }

    [Theory]
    [InlineData(typeof(Bell204))]
    [InlineData(typeof(Bell204Police))]
    [InlineData(typeof(BoeingV22Osprey))]
    [InlineData(typeof(EurocopterAS350))]
    [InlineData(typeof(EurocopterEC150))]
    [InlineData(typeof(Mi24))]
    [InlineData(typeof(SH60))]
    public void AnAircraftSelectScreenShowsItsButtonsAndHidesThePurchase(Type type)
    {
        Component screen = Script(type);
        // Buttons starts hidden and rmBuy starts shown, so a single frame must flip both of them
        // for the asserts to pass.
        GameObject buttons = new GameObject("Buttons") { active = false }, buy = new GameObject("rmBuy");
        type.GetField("Buttons").SetValue(screen, buttons);
        type.GetField("rmBuy").SetValue(screen, buy);
        Frames(1);
        Assert.True(buttons.active);
        Assert.False(buy.active);
    }

    [Theory]
    [InlineData(typeof(Graphiclow), QualityLevel.Fastest)]
    [InlineData(typeof(Graphicsimple), QualityLevel.Fast)]
    [InlineData(typeof(Graphicgood), QualityLevel.Simple)]
    [InlineData(typeof(Graphicverygood), QualityLevel.Good)]
    public void AGraphicsButtonSetsItsQualityOnlyWhenClicked(Type type, QualityLevel level)
    {
        // On 1280 by 720 the button spans x 128 to 320 and y 216 to 280: its height is scaled
        // by the screen's width.
        type.GetField("btnPosition").SetValue(Script(type), new Rect(0.1f, 0.3f, 0.15f, 0.05f));
        // The y of 290 is 10 below the button's bottom edge, so this click must leave the level at
        // Fantastic. The click at 270 is inside and must set the row's level.
        Player.Click(200, 290);
        Frames(1);
        Assert.Equal(QualityLevel.Fantastic, QualitySettings.currentLevel);
        Player.Click(200, 270);
        Frames(1);
        Assert.Equal(level, QualitySettings.currentLevel);
    }

    [Fact]
    public void MuteTurnsTheVolumeOffAndOn()
    {
        // With the same scaling this button spans x 128 to 320 and starts at y 504, so both clicks
        // at 200, 530 hit it and toggle the volume to 0 and back to 1.
        Add<Mute>("Mute").btnPosition = new Rect(0.1f, 0.7f, 0.15f, 0.05f);
        Player.Click(200, 530);
        Frames(1);
        Assert.Equal(0, AudioListener.volume);
        Player.Click(200, 530);
        Frames(1);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void AnInterstitialIsAskedForOncePerSettingOfTheFlag()
    {
        Add<AppLovinLoader>("AppLovinLoader");
        Frames(1);
        Assert.Contains("AppLovin: SDK initialized with key YOUR_APPLOVIN_SDK_KEY", Log);
        // Scene sets bShowApplovin to true before each test. The first call clears it, so the
        // second call asks for nothing until the flag is set again.
        AppLovinLoader.ShowAppLovin();
        AppLovinLoader.ShowAppLovin();
        Assert.Equal(1, Log.Split("an interstitial was asked for").Length - 1);
        Assert.False(global.bShowApplovin);
        global.bShowApplovin = true;
        AppLovinLoader.ShowAppLovin();
        Assert.Equal(2, Log.Split("an interstitial was asked for").Length - 1);
    }

    [Fact]
    public void TheBeaconLightTurns450DegreesASecond()
    {
        GameObject reflektor = new GameObject("reflektor");
        reflektor.transform.parent = Add<BeaconLight>("BeaconLight").transform;
        // Three frames of 0.1 s make 0.3 s, and 0.3 s times 450 degrees a second gives the 135
        // degrees checked below.
        Frames(3, 0.1f);
        Assert.Equal(135, reflektor.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void CloudsAreDrawnBehindTheTrees()
    {
        Renderer clouds = Add<Renderer>("Clouds");
        clouds.gameObject.AddComponent<CloudsBehindTrees>();
        Frames(1);
        Assert.Equal(2900, clouds.material.renderQueue);
    }
}

/*
 * Plays splash screens after a 0.5 s delay, each with a 0.5 s fade in, 0.5 s on screen and 0.5 s
 * fade out. The tests check sounds, the drawn texture and alpha, skipping, and the load of the
 * Menu level. Frames last 0.25 s unless given otherwise, so every time below is a multiple of
 * that.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SplashScreenTests : Scene
{
    static SimpleSplashScreen Splash(params ScreenInfo[] screens)
    {
        SimpleSplashScreen splash = Add<SimpleSplashScreen>("SplashScreen");
        splash.m_delayBeforeSplash = 0.5f;
        splash.m_afterSplashScene = "Menu";
        splash.m_skipKeys = new[] { KeyCode.Escape };
        splash.m_screens = new List<ScreenInfo>(screens);
        return splash;
    }

    static ScreenInfo Screen(string name)
    {
        return new ScreenInfo { m_texture = new Texture2D(4, 4), m_sound = new AudioClip { name = name },
            m_fadeInTime = 0.5f, m_OnScreenTime = 0.5f, m_fadeOutTime = 0.5f };
    }

    [Fact]
    public void EachScreenFadesInStaysAndFadesOutThenTheNextLevelLoads()
    {
        ScreenInfo first = Screen("first"), second = Screen("second");
        SimpleSplashScreen splash = Splash(first, second);
        // At 0.75 s the delay is over and the first sound has played. At 1.0 s the texture is half
        // faded in, it is fully in at 1.25 s, and it is half faded out again at 2.0 s.
        Frames(3);
        List<AudioClip> played = splash.GetComponent<AudioSource>().played;
        Assert.Equal(new[] { first.m_sound }, played);
        Frames(1);
        Assert.Same(first.m_texture, GUI.drawnTexture);
        Assert.Equal(0.5f, GUI.drawnColor.a);
        Frames(1);
        Assert.Equal(1f, GUI.drawnColor.a);
        Frames(3);
        Assert.Equal(0.5f, GUI.drawnColor.a);
        Frames(3);
        Assert.Equal(new[] { first.m_sound, second.m_sound }, played);
        Assert.Same(second.m_texture, GUI.drawnTexture);
        // The second screen has started by 2.75 s. The level must not load by 4.5 s, but must load
        // at 4.75 s, the next frame.
        Frames(7);
        Assert.Equal("", Application.loadedLevelName);
        Frames(1);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("key", false, true)]
    [InlineData("click", true, true)]
    [InlineData("click", false, false)]
    [InlineData("touch", true, true)]
    [InlineData("held touch", true, false)]
    public void ASkipDropsTheCurrentScreen(string input, bool skipOption, bool skips)
    {
        SimpleSplashScreen splash = Splash(Screen("only"));
        // With no delay, three frames cover only 0.75 s of the 1.5 s screen, so Menu loads only if
        // the input skipped it.
        splash.m_delayBeforeSplash = 0;
        splash.m_skipOnMouseClick = splash.m_skipOnTouch = skipOption;
        Frames(1);
        if (input == "key") Player.KeyDown(KeyCode.Escape);
        if (input == "click") Player.Click(10, 10);
        if (input == "touch") Player.Touch(TouchPhase.Began);
        if (input == "held touch") Player.Touch(TouchPhase.Stationary);
        // A key skips whatever the options are. Clicks and touches skip only with their option on,
        // and only a touch that has just begun counts.
        Frames(3);
        Assert.Equal(skips ? "Menu" : "", Application.loadedLevelName);
    }

    [Fact]
    public void WithoutScreensAWarningIsLoggedAndTheNextLevelLoadsAtOnce()
    {
        // With no screens, Menu loads in the first frame rather than after the 0.5 s delay.
        Splash();
        Frames(1);
        Assert.Contains("Warning: There were no screens", Log);
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}

/*
 * Checks aircraft purchases, the remove-ads buttons and the edition flags against a Market that
 * records paid items and whose log the tests read. Clicks on aircraft arrive as PlayerPrefs flags,
 * and ownership is written to a pref prefixed with IAP_. Purchases show up only at a later poll,
 * so the tests count frames to see both sides of it.
 */
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine;
using Xunit;

public class StoreTests : Scene
{
    static void Edition(bool free)
    {
        FreeManager edition = Add<FreeManager>("FreeManager");
        edition.FreeVersion = free;
        // Edition always sets InitRemoveAds, so the free edition writes 0 to the remove-ads pref,
        // as TheEditionWritesItsFlags shows.
        edition.InitRemoveAds = true;
    }

    static IAPHelicopter FreeEditionBell204()
    {
        Edition(true);
        Add<RemoveAds>("RemoveAds");
        // The level to load is read from LoadLevel_ plus the aircraft's object name. The name
        // 1Bell204CIV ties the aircraft to the bell204 item.
        PlayerPrefs.SetString("LoadLevel_1Bell204CIV", "Bell204Level");
        IAPHelicopter aircraft = Add<IAPHelicopter>("1Bell204CIV");
        Frames(1);
        return aircraft;
    }

    [Fact]
    public void AnUnpaidAircraftClickAsksTheStoreButOwnsNothing()
    {
        IAPHelicopter aircraft = FreeEditionBell204();
        // A click is signalled by setting this pref to 1, and the pref must read 0 once the click
        // has been handled.
        PlayerPrefs.SetInt("1Bell204CIV_OnClick", 1);
        Frames(12);
        Assert.Equal(0, PlayerPrefs.GetInt("1Bell204CIV_OnClick"));
        Assert.Equal("IAP_1Bell204CIV", PlayerPrefs.GetString("currentHelicopter"));
        Assert.Equal("Bell204Level", PlayerPrefs.GetString("currentLoadlevel"));
        Assert.Contains("Market: bell204 is not paid", Log);
        Assert.Equal(0, PlayerPrefs.GetInt("IAP_1Bell204CIV"));
        Assert.Equal("", Application.loadedLevelName);
        Assert.True(aircraft.enabled);
    }

    [Fact]
    public void APaidAircraftIsOwnedAtTheNextPollAndItsLevelLoads()
    {
        IAPHelicopter aircraft = FreeEditionBell204();
        Market.RecordPaid("bell204");
        PlayerPrefs.SetInt("1Bell204CIV_OnClick", 1);
        // One frame after the payment is recorded the aircraft is not yet owned. By the fifth
        // frame it is owned, its level loads and it disables itself.
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("IAP_1Bell204CIV"));
        Frames(4);
        Assert.Equal(1, PlayerPrefs.GetInt("IAP_1Bell204CIV"));
        Assert.Equal("Bell204Level", Application.loadedLevelName);
        Assert.False(aircraft.enabled);
    }

    [Theory]
    [InlineData("9V-22Osprey", false)]
    [InlineData("5Unknown", true)]
    public void AnAircraftOfThePaidEditionOrWithoutAnItemIsOwnedAtStart(string name, bool free)
    {
        Edition(free);
        IAPHelicopter aircraft = Add<IAPHelicopter>(name);
        Frames(1);
        // The paid edition owns every aircraft at start, and in the free edition a name with no
        // store item is owned too.
        Assert.Equal(1, PlayerPrefs.GetInt("IAP_" + name));
        Assert.False(aircraft.enabled);
    }

    [Theory]
    [InlineData(true, true, 1, 0)]
    [InlineData(true, false, 1, 7)]
    [InlineData(false, true, 0, 1)]
    public void TheEditionWritesItsFlags(bool free, bool initRemoveAds, int freeVersion, int removeAds)
    {
        // The preset value of 7 shows whether the edition wrote the remove-ads pref. It survives
        // only in the free edition without InitRemoveAds, and the paid edition writes 1 even with
        // it.
        PlayerPrefs.SetInt(global.APP_NAME + "_RemoveAds", 7);
        FreeManager edition = Add<FreeManager>("FreeManager");
        edition.FreeVersion = free;
        edition.InitRemoveAds = initRemoveAds;
        Frames(1);
        Assert.Equal(freeVersion, PlayerPrefs.GetInt(global.APP_NAME + "_FreeVersion"));
        Assert.Equal(removeAds, PlayerPrefs.GetInt(global.APP_NAME + "_RemoveAds"));
    }

    static RemoveAds RemoveAdsButtons()
    {
        RemoveAds removeAds = Add<RemoveAds>("RemoveAds");
        removeAds.btnPosition = new Rect(0.8f, 0.05f, 0.15f, 0.05f);
        removeAds.btnPositionRestore = new Rect(0.8f, 0.15f, 0.15f, 0.05f);
        return removeAds;
    }

    [Fact]
    public void TheFreeEditionInitializesTheStoreOncePerRunWithItsEightItems()
    {
        Edition(true);
        RemoveAdsButtons();
        Frames(1);
        Assert.Equal(new[] { "removeads", "bell204", "bell204police", "eurocopterac350", "eurocopterec135", "sh60", "mi24", "boeingV22osprey" },
            RemoveAds.NonConsumableItems.ConvertAll(item => item.ItemId));
        // The list is cleared by hand, so any second initialization after loading Menu would
        // refill it. It must stay null.
        RemoveAds.NonConsumableItems = null;
        Application.LoadLevel("Menu");
        Frames(1);
        RemoveAdsButtons();
        Frames(1);
        Assert.Null(RemoveAds.NonConsumableItems);
    }

    [Fact]
    public void AnUnpaidRemovalKeepsTheAdsAndTheButtons()
    {
        Edition(true);
        RemoveAds removeAds = RemoveAdsButtons();
        Frames(1);
        // On 1280 by 720 the remove button spans x 1024 to 1216 from y 36, and the restore button
        // starts at y 108, so these two clicks land on each.
        Player.Click(1100, 50);
        Frames(1);
        Player.Click(1100, 140);
        Frames(12);
        Assert.Contains("Market: removeads is not paid", Log);
        Assert.True(global.bShowAds);
        Assert.Equal(0, PlayerPrefs.GetInt(global.APP_NAME + "_RemoveAds"));
        Assert.True(removeAds.enabled);
    }

    [Fact]
    public void ARestoredPaidRemovalTurnsTheAdsOffAtTheNextPoll()
    {
        Edition(true);
        RemoveAds removeAds = RemoveAdsButtons();
        Frames(1);
        Market.RecordPaid("removeads");
        // Only restore is clicked. The ads stay on after one frame and go off within the next
        // eight.
        Player.Click(1100, 140);
        Frames(1);
        Assert.True(global.bShowAds);
        Frames(8);
        Assert.False(global.bShowAds);
        Assert.Equal(1, PlayerPrefs.GetInt(global.APP_NAME + "_RemoveAds"));
        Assert.False(removeAds.enabled);
    }

    [Fact]
    public void RemoveAdsIsOffInThePaidEdition()
    {
        Edition(false);
        RemoveAds removeAds = RemoveAdsButtons();
        Frames(1);
        // The paid edition disables RemoveAds and never fills the item list.
        Assert.False(removeAds.enabled);
        Assert.Null(RemoveAds.NonConsumableItems);
    }
}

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
        edition.InitRemoveAds = true;
    }

    static IAPHelicopter FreeEditionBell204()
    {
        Edition(true);
        Add<RemoveAds>("RemoveAds");
        PlayerPrefs.SetString("LoadLevel_1Bell204CIV", "Bell204Level");
        IAPHelicopter aircraft = Add<IAPHelicopter>("1Bell204CIV");
        Frames(1);
        return aircraft;
    }

    [Fact]
    public void AnUnpaidAircraftClickAsksTheStoreButOwnsNothing()
    {
        IAPHelicopter aircraft = FreeEditionBell204();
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
        Assert.Equal(1, PlayerPrefs.GetInt("IAP_" + name));
        Assert.False(aircraft.enabled);
    }
}

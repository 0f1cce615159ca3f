/*
 * Tests the shop by loading a fresh scene with ShopScene.Load and calling the manager's button
 * methods directly, then checking which objects are active, which texts are shown, and what
 * PlayerPrefs, the ad services and SceneManager hold. One test runs the console program itself on
 * scripted input. The constructor clears the statics that carry over between tests, since xUnit
 * builds a new instance for each test.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// the stand-ins keep their state in statics
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WeaponShopTests
{
    public WeaponShopTests()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.loadedScene = null;
        Input.held.Clear();
    }

    /// <summary>
    /// Locked means the lock panel and buy button show and play is hidden; unlocked is the reverse.
    /// </summary>
    static void AssertLocked(WeaponManager shop, bool locked)
    {
        Assert.Equal(locked, shop.lockPanel.activeSelf);
        Assert.Equal(locked, shop.buyBtn.gameObject.activeSelf);
        Assert.Equal(!locked, shop.playBtn.gameObject.activeSelf);
    }

    [Fact]
    public void OpeningTheShopShowsTheOwnedDragunovAndStartsTheAds()
    {
        var shop = ShopScene.Load(3000);

        Assert.False(shop.watchvideopanel.activeSelf);
        AssertLocked(shop, false);
        Assert.True(shop.weapons[0].Model.activeSelf);
        Assert.Equal("Dragunov", shop.NameTxt.text);
        Assert.Equal(30 / 800f, shop.FireRateImg.GetComponent<Image>().fillAmount);
        Assert.Equal("10/30", shop.MagazineImg.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Same(shop.weapons[0].nameSprite, shop.nameImage.sprite);
        Assert.Equal("3000", shop.ScorePanel.GetComponentInChildren<Text>().text);
        Assert.True(Advertisement.isReady("rewardedVideo"));
        Assert.True(admob.Admob.Instance().isInterstitialReady());
    }

    [Fact]
    public void BrowsingWrapsAroundBothWays()
    {
        var shop = ShopScene.Load(0);

        // From index 0, previous wraps to the last weapon, the MP5, which with 0 points is not
        // owned; next then wraps back to index 0.
        shop.PreviousWeapon();
        Assert.Equal("MP5", shop.NameTxt.text);
        Assert.False(shop.weapons[0].Model.activeSelf);
        Assert.True(shop.weapons[3].Model.activeSelf);
        AssertLocked(shop, true);

        shop.NextWeapon();
        Assert.Equal("Dragunov", shop.NameTxt.text);
        AssertLocked(shop, false);
    }

    [Fact]
    public void BuyingFailsWithTooFewPointsAndUnlocksWithEnough()
    {
        // 1000 points fall short of the AK-47's 1500, so buying fails; with 3000 it succeeds, and
        // confirming leaves 3000 - 1500 = 1500.
        var shop = ShopScene.Load(1000);
        shop.NextWeapon();

        shop.BuyWeapon();
        Assert.True(shop.BuyfailedPanel.activeSelf);
        Assert.False(shop.BuySuccessPanel.activeSelf);
        Assert.False(shop.weapons[1].Model.activeSelf);

        PlayerPrefs.SetInt("TotalScores", 3000);
        shop.BuyWeapon();
        Assert.True(shop.BuySuccessPanel.activeSelf);
        shop.Buy(shop.BuySuccessPanel);

        Assert.False(shop.BuySuccessPanel.activeSelf);
        Assert.Equal("1500", shop.ScorePanel.GetComponentInChildren<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("AK-47"));
        AssertLocked(shop, false);
    }

    [Fact]
    public void TheArrowsAreNotClickableBehindTheBuyPanel()
    {
        // With 1600 points, next moves to the AK-47 and buy opens the success panel. The second
        // next is ignored while that panel is open, and confirm buys the AK-47, leaving 1600 -
        // 1500 = 100. The loop ends when input runs out.
        System.Console.SetIn(new System.IO.StringReader("next\nbuy\nnext\nconfirm\n"));
        typeof(ShopScene).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "1600" } });
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScores"));
    }

    [Fact]
    public void ClosingAMessagePanelShowsTheModelAgain()
    {
        var shop = ShopScene.Load(0);
        // The Dragunov costs 0, so 0 points are enough for its buy step; the AK-47 at 1500 is not,
        // which opens the failed panel.
        shop.BuyWeapon();
        shop.CancelPanel(shop.BuySuccessPanel);
        Assert.False(shop.BuySuccessPanel.activeSelf);
        Assert.True(shop.weapons[0].Model.activeSelf);

        shop.NextWeapon();
        shop.BuyWeapon();
        shop.OkFalsi(shop.BuyfailedPanel);
        Assert.False(shop.BuyfailedPanel.activeSelf);
        Assert.True(shop.weapons[1].Model.activeSelf);
    }

    [Fact]
    public void AWatchedVideoUnlocksTheWeapon()
    {
        var shop = ShopScene.Load(0);
        shop.NextWeapon();

        // Show reports Finished at once, so the AK-47 unlocks without spending points.
        shop.WatchVideo();

        Assert.Equal(1, PlayerPrefs.GetInt("AK-47"));
        Assert.Equal("0", shop.ScorePanel.GetComponentInChildren<Text>().text);
        Assert.False(shop.VideoNotAvailablePanel.activeSelf);
        AssertLocked(shop, false);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    [InlineData(null)]
    public void ASkippedFailedOrMissingVideoUnlocksNothing(ShowResult? result)
    {
        var shop = ShopScene.Load(3000);
        shop.NextWeapon();

        // Advertisement.Show only reports Finished, so skipped and failed results are passed to
        // the private callback by reflection; a missing video is made by clearing isInitialized,
        // so isReady returns false.
        if (result == null) { Advertisement.isInitialized = false; shop.WatchVideo(); }
        else typeof(WeaponManager).GetMethod("AdCallbackhanler", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shop, new object[] { result });

        Assert.True(shop.VideoNotAvailablePanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("AK-47"));
        AssertLocked(shop, true);
    }

    [Fact]
    public void PlayingShowsTheInterstitialAndLoadsTheLevelWithTheChosenWeapon()
    {
        // Owning the MP5 beforehand lets play go ahead on index 3 after wrapping back from index
        // 0.
        PlayerPrefs.SetInt("MP5", 1);
        var shop = ShopScene.Load(0);
        shop.PreviousWeapon();

        shop.play();

        Assert.False(admob.Admob.Instance().isInterstitialReady());
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedWeapon"));
        Assert.Equal("CrazyLevelScene", PlayerPrefs.GetString("Scene"));
        Assert.Equal("Loading", SceneManager.loadedScene);
    }

    [Fact]
    public void HoldingEscapeGoesBackToTheMainMenu()
    {
        // Without Escape held, Update loads nothing.
        var shop = ShopScene.Load(0);
        ShopScene.Send(shop, "Update");
        Assert.Null(SceneManager.loadedScene);

        Input.held.Add(KeyCode.Escape);
        ShopScene.Send(shop, "Update");
        Assert.Equal("MainMenu", SceneManager.loadedScene);
    }
}

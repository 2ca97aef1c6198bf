using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Facebook.Unity;
using SpaceXLib;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-ins are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AnalyticsTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. Re-running Init
    /// sets firebaseInitialized back to true after a test that cleared it. Its "Facebook: init"
    /// line is not captured, because Sent is not active yet.
    /// </summary>
    public AnalyticsTests()
    {
        Singleton<SpaceXServices>.Instance.Init().Wait();
    }

    /// <summary>
    /// The lines the stand-ins printed while the action ran.
    /// </summary>
    static string[] Sent(Action action)
    {
        // Console.Out is swapped and then restored in finally, so a throwing action cannot leave
        // later output captured. Output from other threads lands here too while the swap is
        // active.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        // Empty entries are removed, so a silent action gives an empty array, which the
        // Assert.Empty tests check for.
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void StartInitializesFacebookAndFirebase()
    {
        // The flag is cleared first so that the check below proves this Init call sets it, not the
        // constructor's call.
        Singleton<SpaceXServices>.Instance.firebaseInitialized = false;
        string[] sent = Sent(() => Singleton<SpaceXServices>.Instance.Init().Wait());
        // Facebook comes first because FB.Init runs before the Firebase task starts. Wait keeps
        // the task's line inside the capture.
        Assert.Equal(new[] { "Facebook: init", "Firebase: dependencies Available" }, sent);
        Assert.True(FB.IsInitialized);
        Assert.True(Singleton<SpaceXServices>.Instance.firebaseInitialized);
    }

    [Fact]
    public void UserProperty()
    {
        Assert.Equal(new[] { "Firebase: user property vip=3" }, Sent(() => Analytics.SetUserProperty("vip", "3")));
    }

    [Fact]
    public void LevelResultReachesAllThreeServices()
    {
        // The mode indexes listMode: 1 gives "normal" and 2 gives "heroic". Each result goes to
        // Firebase, then Facebook, then AppsFlyer with fixed af_quantity=1 and a_rocket=1. These
        // events also depend on the install version gate tested below.
        Assert.Equal(new[] {
            "Firebase: level_win_normal_12", "Facebook: level_win_normal_12", "AppsFlyer: level_win_normal_12 af_quantity=1 a_rocket=1",
            "Firebase: level_lose_heroic_3", "Facebook: level_lose_heroic_3", "AppsFlyer: level_lose_heroic_3 af_quantity=1 a_rocket=1",
        }, Sent(() => { Analytics.LogEndGameWin(12, 1); Analytics.LogEndGameLose(3, 2); }));
    }

    [Fact]
    public void CoinShop()
    {
        ElementShopCoinConfig gear = new ElementShopCoinConfig { type = SkyForce.TypeItem.Gear, price = 100, quantity = 1, typeMoney = SkyForce.TypeMoney.Coin };
        // Coin and Diamond are written in lower case, while the product keeps the enum name Gear.
        Assert.Equal(new[] { "Firebase: buy_shop type=coin product=Gear price=100 quantity=1", "Firebase: reset_shop type=diamond" },
            Sent(() => { Analytics.LogBuyShop(gear); Analytics.LogResetShop(SkyForce.TypeMoney.Diamond); }));
    }

    [Fact]
    public void Popups()
    {
        Assert.Equal(new[] { "Firebase: show_hotgirl", "Firebase: watch_hotgirl", "Firebase: Test_boy", "Firebase: sale_gameover" }, Sent(() =>
        {
            Analytics.LogShow_hotgirl();
            Analytics.LogWatch_hotgirl();
            Analytics.LogWatch_girlorboy("boy");
            Analytics.LogShow_Popup_Sale_Gameover();
        }));
    }

    [Fact]
    public void Respawn()
    {
        Assert.Equal(new[] {
            "Firebase: respawn_video", "Facebook: respawn_video", "Firebase: respawn_hearth", "Facebook: respawn_hearth", "Firebase: respawn_coin", "Facebook: respawn_coin",
        }, Sent(() => { Analytics.LogVideoRespawn(); Analytics.LogHearthRespawn(); Analytics.LogCoinRespawn(); }));
    }

    [Fact]
    public void RareAndEpicTreasureApart()
    {
        Assert.Equal(new[] {
            "Firebase: treasure_rare1_video", "Firebase: treasure_rare1_coin", "Firebase: treasure_rare10",
            "Firebase: treasure_epic1_video", "Firebase: treasure_epic1_diamond", "Firebase: treasure_epic10",
        }, Sent(() =>
        {
            Analytics.LogOpenTreasureOneRareByVideo();
            Analytics.LogOpenTreasureOneRareByCoin();
            Analytics.LogOpenTreasureTenRareByCoin();
            Analytics.LogOpenTreasureOneEpicByVideo();
            Analytics.LogOpenTreasureOneEpicByDiamond();
            Analytics.LogOpenTreasureTenEpicByDiamond();
        }));
    }

    [Fact]
    public void Currency()
    {
        // "Gold Pack" becomes "Gold_Pack" in both the event name and the parameter name. Facebook
        // receives the amount as the summed value, for example value=50.
        Assert.Equal(new[] {
            "Firebase: collect_coin_shop coin=100", "Firebase: collect_diamond_shop diamond=5", "Firebase: spent_coin_shop coin=20", "Firebase: spent_damond_shop diamond=2",
            "Firebase: spent_coin_Gold_Pack Gold_Pack=50", "Facebook: spent_coin_Gold_Pack value=50", "Firebase: earn_coin_Gold_Pack Gold_Pack=30", "Facebook: earn_coin_Gold_Pack value=30",
        }, Sent(() =>
        {
            Analytics.LogCollectCoin("shop", 100);
            Analytics.LogCollectDiamond("shop", 5);
            Analytics.LogSpentCoin("shop", 20);
            Analytics.LogSpentDiamond("shop", 2);
            Analytics.LogSpentCredit("Gold Pack", 50);
            Analytics.LogEarnCredit("Gold Pack", 30);
        }));
    }

    [Fact]
    public void Daily()
    {
        // Both the gift and the login are expected under the same daily_login event.
        Assert.Equal(new[] { "Firebase: daily_login day=2", "Firebase: daily_login day=3" }, Sent(() => { Analytics.LogDailyGift(2); Analytics.LogDailyLogin(3); }));
    }

    [Fact]
    public void Tutorial()
    {
        Assert.Equal(new[] { "Firebase: tutorial_done_intro" }, Sent(() => Analytics.LogTutorial("intro")));
    }

    [Fact]
    public void HalloweenEvent()
    {
        Assert.Equal(new[] { "Firebase: exchangeHalloween type=pumpkin", "Firebase: playHalloween shipType=2 levelShip=5" },
            Sent(() => { Analytics.LogExchangeHalloween("pumpkin"); Analytics.LogPlayHalloween(2, 5); }));
    }

    [Fact]
    public void PvP()
    {
        // The 1vs1 call shares the play_pvp name with LogGamePlayPVP below.
        Assert.Equal(new[] { "Firebase: play_pvp", "Firebase: play_pvp_1vs3", "Firebase: play_pvp_war" },
            Sent(() => { Analytics.LogPlayPvP_1vs1(); Analytics.LogPlayPvP_1vs3(); Analytics.LogPlayPvP_War(); }));
    }

    [Fact]
    public void Campaign()
    {
        // Here the mode appears as the enum name "Heroic", capitalized, unlike the lower-case
        // "heroic" of the level result events.
        Assert.Equal(new[] { "Firebase: play_campaign_Heroic level=12 shipType=2 levelShip=5" }, Sent(() => Analytics.LogPlayCampaign(2, 12, 2, 5)));
    }

    [Fact]
    public void VideoClick()
    {
        // video_gear is expected to carry "gear". A video click also reaches AppsFlyer as
        // video_reward.
        Assert.Equal(new[] { "Firebase: click_video src=gear", "AppsFlyer: video_reward af_quantity=1 a_rocket=1" }, Sent(() => Analytics.LogClickVideo(Analytics.video_gear)));
    }

    [Fact]
    public void ShipsAndItems()
    {
        // The expected names differ per service for the same action (buy_ship5 and buy_ship_5,
        // buy_item_7 and buy_item__7), so one name cannot be assumed for both.
        Assert.Equal(new[] {
            "Firebase: buy_ship5", "Facebook: buy_ship_5", "Firebase: buy_item_7", "Facebook: buy_item__7", "Firebase: upgrade_ship_7", "Facebook: upgrade_ship__7",
        }, Sent(() => { Analytics.LogBuyShip("5"); Analytics.LogBuyItem("7"); Analytics.LogUpgradeShip(7); }));
    }

    [Fact]
    public void ModePlayed()
    {
        string[] sent = Sent(() =>
        {
            Analytics.LogGamePlay("3");
            Analytics.LogGamePlayPVP();
            Analytics.LogGamePlayWorldBoss();
            Analytics.LogGamePlayTrial();
            Analytics.LogGameEndless();
            Analytics.LogBossMode();
            Analytics.LogPlayLevel();
            Analytics.LogPlayEvent();
        });
        // Each mode call is expected to send Firebase and then Facebook, in call order.
        Assert.Equal(new[] {
            "Firebase: level_play_3", "Facebook: level_play_", "Firebase: play_pvp", "Facebook: play_pvp", "Firebase: play_wb", "Facebook: play_wb",
            "Firebase: play_trial", "Facebook: play_trial", "Firebase: play_endless", "Facebook: play_endless", "Firebase: Boss_Mode_", "Facebook: Boss_Mode_",
            "Firebase: play_mission", "Facebook: play_mission", "Firebase: play_event", "Facebook: play_event",
        }, sent);
    }

    [Fact]
    public void AppOpenAndScreen()
    {
        // The scene name is passed as both the screen name and the screen class.
        Assert.Equal(new[] { "Firebase: app_open", "Firebase: current screen Main Menu class=Main Menu" },
            Sent(() => { Analytics.LogAppOpen(); Analytics.LogSceneName("Main Menu"); }));
    }

    [Fact]
    public void CrossPromotionCarriesThePackageName()
    {
        // Facebook comes first, with value 1 and an fb_ prefix. Firebase gets the name without
        // that prefix.
        Assert.Equal(new[] { "Facebook: fb_mobile_click_cross_promotion value=1 package_name=com.other.game", "Firebase: mobile_click_cross_promotion package_name=com.other.game" },
            Sent(() => Analytics.LogClickCrossPromotion("com.other.game")));
    }

    [Fact]
    public void Engagement()
    {
        string[] sent = Sent(() =>
        {
            Analytics.LogRate();
            Analytics.LogPlay3Minute();
            Analytics.LogPlayTwicePerDay();
            Analytics.LogClaimFriend();
            Analytics.LogConnectFacebook();
            Analytics.LogSyncData();
            Analytics.LogVIP(3);
        });
        // The order varies per call: rate and VIP send Firebase first, the others Facebook first.
        // The 3-minute event keeps its fb_mobile_ prefix on Firebase as well.
        Assert.Equal(new[] {
            "Firebase: rate", "Facebook: fb_mobile_rate", "Facebook: fb_mobile_play_3_minute", "Firebase: fb_mobile_play_3_minute",
            "Facebook: fb_mobile_play_twice_per_day", "Firebase: play_twice_per_day", "Facebook: fb_mobile_claim_friend", "Firebase: claim_friend",
            "Facebook: connect_facebook", "Firebase: connect_facebook", "Facebook: sync_data", "Firebase: sync_data", "Firebase: VIP_3", "Facebook: VIP__3",
        }, sent);
    }

    [Fact]
    public void PurchasesGoToTheVerificationServer()
    {
        // Binding port 0 lets the system pick a free port. The port is read and released so the
        // verification server can listen on it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        VerificationServer server = new VerificationServer(address);
        Singleton<SpaceXServices>.Instance.verifyInappUrl = address + "verify";
        // The active scene feeds the "screen" parameter: "Main Menu" is expected to arrive as
        // "mainmenu".
        SceneManager.LoadScene("Main Menu");

        // A device whose language writes 0,99 still reports the revenue as 0.99.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // The culture needs to hold only during these calls, because VerifyInapp formats
            // price_amount before it posts. The finally block keeps de-DE from leaking into later
            // tests.
            Analytics.LogPurchase("token-1", "gems_100", 0.99f, "USD", "com.space.game");
            Analytics.LogPurchaseApple("receipt-1", "gems_100", 0.99f, "USD", "com.space.game");
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }

        Dictionary<string, string> google, apple;
        // The posts are not awaited, so each take waits up to 10 seconds. On timeout, TryTake
        // returns false and the test fails instead of hanging.
        Assert.True(server.requests.TryTake(out google, 10000));
        Assert.True(server.requests.TryTake(out apple, 10000));
        // The two posts race, so their arrival order is not fixed. The Google request is told
        // apart by its empty purchase_token, and the pair is swapped if needed.
        if (google["purchase_token"] == string.Empty)
        {
            (google, apple) = (apple, google);
        }
        // The field that the other store uses is expected to arrive as an empty string.
        Assert.Equal(new[] { "token-1", "" }, new[] { google["purchase_token"], google["receipt_data"] });
        Assert.Equal(new[] { "", "receipt-1" }, new[] { apple["purchase_token"], apple["receipt_data"] });
        foreach (Dictionary<string, string> fields in new[] { google, apple })
        {
            Assert.Equal(new[] { "gems_100", "0.99", "USD", "com.space.game" }, new[] { fields["product_name"], fields["price_amount"], fields["price_currency"], fields["package_name"] });
            // The parameters field is the JSON object of the AppsFlyer in-app keys plus the
            // screen, with revenue again formatted with a point.
            Assert.Equal("{\"af_content_type\":\"inapp\",\"af_quantity\":\"1\",\"af_currency\":\"USD\",\"af_revenue\":\"0.99\",\"screen\":\"mainmenu\"}", fields["parameters"]);
        }
    }

    [Fact]
    public void HackedBuildReportsTheUsername()
    {
        // LogHack reports whatever username the profile holds, so it is set first.
        Singleton<GameManager>.Instance.profileUser.username = "pilot7";
        Assert.Equal(new[] { "Firebase: Hack_CustomAPK id=pilot7" }, Sent(() => Analytics.LogHack()));
    }

    [Fact]
    public void Progress()
    {
        Assert.Equal(new[] { "Firebase: unlock_aircraft aircraftID=4", "Firebase: up_satellite satelliteID=2 level=6" },
            Sent(() => { Analytics.LogUnlockAircraft(4); Analytics.LogUpSatellite(2, 6); }));
    }

    [Fact]
    public void Quest()
    {
        Assert.Equal(new[] { "Firebase: daily_quest" }, Sent(() => Analytics.LogQuest()));
    }

    [Fact]
    public void CallsBeforeFirebaseIsReadySendNothing()
    {
        Singleton<SpaceXServices>.Instance.firebaseInitialized = false;
        // Neither call prints while the flag is false. The next test's constructor sets it back to
        // true.
        Assert.Empty(Sent(() => { Analytics.SetUserProperty("vip", "3"); Analytics.LogTutorial("intro"); }));
    }

    [Fact]
    public void AnInstallOfAnotherVersionIsOutsideTheGate()
    {
        // Any value other than DataManager's 86 puts this install outside the gate. The finally
        // block restores 86 because the in-memory PlayerPrefs outlives the test, and the other
        // level result tests need it.
        PlayerPrefs.SetInt("InstallVersion", 85);
        try
        {
            Assert.Empty(Sent(() => Analytics.LogEndGameWin(12, 1)));
        }
        finally
        {
            PlayerPrefs.SetInt("InstallVersion", 86);
        }
    }

    [Fact]
    public void AModeOutsideListModeThrows()
    {
        // Mode 3 is one past listMode's last index, 2. The array lookup throws rather than
        // logging.
        Assert.Throws<IndexOutOfRangeException>(() => Analytics.LogEndGameWin(12, 3));
    }

    [Fact]
    public void CurrencySwitch()
    {
        // Pvp_Coin is expected as "pvpCoin". An undefined value such as 7 falls through to "none"
        // instead of throwing.
        Assert.Equal(new[] { "Firebase: reset_shop type=pvpCoin", "Firebase: reset_shop type=none" },
            Sent(() => { Analytics.LogResetShop(SkyForce.TypeMoney.Pvp_Coin); Analytics.LogResetShop((SkyForce.TypeMoney)7); }));
    }
}

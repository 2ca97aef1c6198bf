/*
 * Sends gameplay, economy and purchase events from static helpers to Firebase Analytics, Facebook
 * App Events and AppsFlyer. Many helpers return early unless the SpaceXServices singleton reports
 * firebaseInitialized, and many also send only when DataManager.InstallVersion equals 86; inside
 * that gate, Facebook is called only when FB.IsInitialized. Event names are built by joining the
 * string constants with ids, levels or modes. The two purchase helpers log nothing themselves:
 * they pack AppsFlyer-keyed parameters into JSON and pass them with the store token or receipt to
 * SpaceXServices.VerifyInapp. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using Facebook.Unity;
using Firebase;
using Firebase.Analytics;
using SpaceXLib;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Every member other than the empty constructor is static, so callers use Analytics.LogX(...)
/// directly and never need an instance.
/// </summary>
public class Analytics
{
    #region const param
    /// <summary>
    /// The LEVEL_PLAY_* constants are complete event names, sent unchanged to Firebase and Facebook
    /// by LogGamePlayPVP, LogGamePlayWorldBoss, LogGamePlayTrial, LogGameEndless, LogPlayLevel and
    /// LogPlayEvent.
    /// </summary>
    public const string LEVEL_PLAY_PVP = "play_pvp";
    public const string LEVEL_PLAY_WB = "play_wb";
    public const string LEVEL_PLAY_TRIAL = "play_trial";
    public const string LEVEL_PLAY_ENDLESS = "play_endless";
    public const string LEVEL_PLAY_MISSION = "play_mission";
    public const string LEVEL_PLAY_EVENT = "play_event";

    public const string RESPAWN = "respawn_";

    /// <summary>
    /// COIN is the parameter name in LogCollectCoin and LogSpentCoin, and the money label in
    /// LogBuyShop and LogResetShop.
    /// </summary>
    public const string COIN = "coin";
    public const string VIDEO = "video";
    public const string SKIN_SHIP = "skin_ship";
    public const string HEARTH = "hearth";
    #endregion
    public Analytics()
    {
    }
    #region User
    /// <summary>
    /// Returns silently before Firebase is ready, so a property set too early is dropped rather
    /// than queued.
    /// </summary>
    public static void SetUserProperty(string key, string value)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.SetUserProperty(key, value);
    }
    #endregion
    #region In-game
    /// <summary>
    /// Names ending in an underscore are prefixes that callers extend with an id, level or mode,
    /// e.g. LEVEL_WIN + "normal_" + 5 gives "level_win_normal_5". These are assignable static
    /// fields, unlike the const block above, so a write to any of them changes every later event
    /// built from it. Some values repeat, e.g. video_gear and GEAR are both "gear".
    /// </summary>
    public static string
        PLAY_CAMPAIGN = "play_campaign",
        EVOLE_SHIP = "evole_ship",
        LEVEL_PLAY = "level_play_",
        I_BUYITEM = "buy_item_",
        I_UPGRADE_SHIP = "upgrade_ship_",
        BUY_SHIP = "buy_ship",
        DAILY_QUEST = "daily_quest",
        PROGRESS_QUEST = "progress_quest",
        MISSION = "mission",
        POPUP = "popup",

        COMBINE = "combine_device",
        UPGRADE_DEVICE = "upgrade_device",

        WIN = "win",
        LOSE = "lose",
        BOSS_MODE = "Boss_Mode_", 

        SHOW_POPUP_SALE_GAMEOVER = "sale_gameover",
        BUY_SHOP = "buy_shop",

        DSHOP = "dshop",
        CSHOP = "cshop",
        BOMB = "bomb",

        STARSBOX = "stars_box",

        SHIELD = "shield",
        POW = "pow",
        BOOSTER_HP = "boosterHP",
        GEAR = "gear",
        NUT = "nut",
        GAS = "gas",
        DEFENCE = "defence",
        ENERGY = "energy",

        RESET_SHOP = "reset_shop",

        SPENT_COIN = "spent_coin_",
        SPENT_DIAMOND = "spent_damond_",

        COLLECT_COIN = "collect_coin_",
        COLLECT_DIAMOND = "collect_diamond_",

        SELL_DEVICE = "sell_device",

        LEVEL_WIN = "level_win_",
        LEVEL_LOSE = "level_lose_",
        LEVEL_WIN_MODE_BOSS = "level_win_mode_boss_",

        UP_AIRCRAFT = "up_aircraft",
        UNLOCK_AIRCRAFT = "unlock_aircraft",
        UP_SKILL_AIRCRAFT = "up_skill_aircraft",

        UP_AE = "up_ae",
        UNLOCK_AE = "unlock_ae",

        UP_SE = "up_se",
        UNLOCK_SE = "unlock_se",

        UP_SATELLITE = "up_satellite",
        UNLOCK_SATELLITE = "unlock_satellite",
        UP_SKILL_SATELLITE = "up_skill_satellite",

        TREASURE_RARE = "treasure_rare",
        TREASURE_EPIC = "treasure_epic",
        TREASURE = "treasure",
        DAILY_GIFT = "daily_gift",
        PURCHASE = "purchase",

        TUT = "tutorial_done",

        show_hotgirl = "show_hotgirl",
        watch_hotgirl = "watch_hotgirl",
        //click_video
        click_video = "click_video",
        video_gear = "gear",
        video_nut = "nut",
        video_gas = "gas",
        video_popup_coin = "coin",
        video_energy = "energy",

        //video girl
        video_girl = "girl",
        //video end game
        video_endgame = "endgamex2",

        video_daily_quest = "daily_quest",
        video_lucky_wheel = "lucky_wheel",
        video_chest_epic = "chest_epic",
        video_chest_rare = "chest_rare",
        video_respawn = "respawn",
        VIP = "VIP_";

    /// <summary>
    /// Indexed by the mode argument of LogEndGameWin and LogEndGameLose, so mode must be 0, 1 or 2;
    /// any other value throws IndexOutOfRangeException before anything is sent.
    /// </summary>
    public static string[] listMode = new[] { "easy_", "normal_", "heroic_" };
    /// <summary>
    /// Sends the show_hotgirl name with no parameters, once per call.
    /// </summary>
    public static void LogShow_hotgirl()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(show_hotgirl);
    }
    public static void LogWatch_hotgirl()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(watch_hotgirl);
    }

    /// <summary>
    /// Prefixes the caller's text with "Test_", so "girl" is logged as "Test_girl".
    /// </summary>
    public static void LogWatch_girlorboy(string str)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent("Test_" + str);
    }

    /// <summary>
    /// Sends one buy_shop event with four parameters describing the purchase. It does not check
    /// firebaseInitialized, so calling it before Firebase is ready reaches FirebaseAnalytics
    /// directly.
    /// </summary>
    public static void LogBuyShop(ElementShopCoinConfig data)
    {

        // Stays "none" when typeMoney is not one of the three handled currencies.
        string typeMoney = "none";
        string typeProduct = data.type.ToString();

        // Maps the currency enum to a short label: Coin gives "coin", Diamond "diamond", Pvp_Coin
        // "pvpCoin".
        switch (data.typeMoney)
        {
            case SkyForce.TypeMoney.Coin:
                typeMoney = COIN;
                break;
            case SkyForce.TypeMoney.Diamond:
                typeMoney = "diamond";
                break;
            case SkyForce.TypeMoney.Pvp_Coin:
                typeMoney = "pvpCoin";
                break;
            default:
                break;
        }

        // The product parameter is the enum name of data.type, and price and quantity are passed
        // straight from the config entry.
        Parameter ParameterTypeMoney = new Parameter("type", typeMoney);
        Parameter ParameterTypeProduct = new Parameter("product", typeProduct);
        Parameter ParameterPrice = new Parameter("price", data.price);
        Parameter ParameterQuantity = new Parameter("quantity", data.quantity);

        FirebaseAnalytics.LogEvent(BUY_SHOP, new Parameter[]{ParameterTypeMoney, ParameterTypeProduct, ParameterPrice, ParameterQuantity });
    }

    /// <summary>
    /// Uses the same currency-to-label mapping as LogBuyShop, with "none" for unhandled values. It
    /// also sends without checking firebaseInitialized.
    /// </summary>
    public static void LogResetShop(SkyForce.TypeMoney typeMoney)
    {
        string _typeMoney = "none";

        switch (typeMoney)
        {
            case SkyForce.TypeMoney.Coin:
                _typeMoney = COIN;
                break;
            case SkyForce.TypeMoney.Diamond:
                _typeMoney = "diamond";
                break;
            case SkyForce.TypeMoney.Pvp_Coin:
                _typeMoney = "pvpCoin";
                break;
            default:
                break;
        }

        // Uses the single-parameter overload, so the event carries only "type".
        FirebaseAnalytics.LogEvent(RESET_SHOP, "type", _typeMoney);
    }

    public static void LogShow_Popup_Sale_Gameover()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(SHOW_POPUP_SALE_GAMEOVER);
    }
    #region AppsFlyer
    /// <summary>
    /// Sends a named AppsFlyer rich event carrying a fixed quantity of "1" and a fixed "a_rocket"
    /// value of "1". LogEndGameWin and LogEndGameLose use it.
    /// </summary>
    static void SendEventAppsflyer(string event_name)
    {
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add(AFInAppEvents.QUANTITY, "1");
        parameters.Add("a_rocket", "1");
        AppsFlyer.trackRichEvent(event_name, parameters);
    }
    #endregion
    /// <summary>
    /// Builds one name and sends it to up to three services. Example: level 12 and mode 2 give
    /// "level_win_heroic_12" for Firebase, for Facebook when it is initialized, and for AppsFlyer.
    /// </summary>
    public static void LogEndGameWin(int level, int mode)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        // When the install version is not 86, nothing is sent at all, even though Firebase is
        // ready.
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(LEVEL_WIN + listMode[mode] + level);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(LEVEL_WIN + listMode[mode] + level);
            }
            SendEventAppsflyer(LEVEL_WIN + listMode[mode] + level);
        }
    }
    /// <summary>
    /// Mirrors LogEndGameWin with the level_lose_ prefix, e.g. level 3 and mode 0 give
    /// "level_lose_easy_3". It has the same 0 to 2 limit on mode.
    /// </summary>
    public static void LogEndGameLose(int level, int mode)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(LEVEL_LOSE + listMode[mode] + level);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(LEVEL_LOSE + listMode[mode] + level);
            }
            SendEventAppsflyer(LEVEL_LOSE + listMode[mode] + level);
        }
    }

    /// <summary>
    /// Sends a Firebase event carrying the numeric id. The unlock and upgrade helpers below follow
    /// this pattern: unlock sends the id only, while upgrade and skill-upgrade send the id plus the
    /// new level.
    /// </summary>
    public static void LogUnlockAircraft(int aircraftID)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(UNLOCK_AIRCRAFT, new Parameter("aircraftID", aircraftID));
    }

    /// <summary>
    /// Two parameters are passed as an array, so the event arrives as one hit with both aircraftID
    /// and level.
    /// </summary>
    public static void LogUpAircraft(int aircraftID, int level)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(UP_AIRCRAFT, new Parameter[] { new Parameter("aircraftID", aircraftID), new Parameter("level", level) });
    }

    public static void LogUpSkillAircraft(int aircraftID, int level)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(UP_SKILL_AIRCRAFT, new Parameter[] { new Parameter("aircraftID", aircraftID), new Parameter("level", level) });
    }

    public static void LogUnlockAE(int aeID)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(UNLOCK_AE, new Parameter("aeID", aeID));
    }

    public static void LogUpAE(int aeID, int level)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(UP_AE, new Parameter[] { new Parameter("aeID", aeID), new Parameter("level", level) });
    }

    public static void LogUnlockSE(int seID)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(UNLOCK_SE, new Parameter("seID", seID));
    }

    public static void LogUpSE(int seID, int level)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(UP_SE, new Parameter[] { new Parameter("seID", seID), new Parameter("level", level) });
    }

    public static void LogUnlockSatellite(int satelliteID)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(UNLOCK_SATELLITE, new Parameter("satelliteID", satelliteID));
    }

    public static void LogUpSatellite(int satelliteID, int level)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(UP_SATELLITE, new Parameter[] { new Parameter("satelliteID", satelliteID), new Parameter("level", level) });
    }

    public static void LogUpSkillSatellite(int satelliteID, int level)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(UP_SKILL_SATELLITE, new Parameter[] { new Parameter("satelliteID", satelliteID), new Parameter("level", level) });
    }
    #endregion
    #region Video
    /// <summary>
    /// Sends the literal "respawn_video" to Firebase and, if it is initialized, to Facebook. It
    /// does not use the RESPAWN or video constants.
    /// </summary>
    public static void LogVideoRespawn()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent("respawn_video");
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("respawn_video");
            }
        }
    }

    /// <summary>
    /// Sends the shared daily_quest name with no parameters.
    /// </summary>
    public static void LogQuest()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(DAILY_QUEST);
    }

    /// <summary>
    /// The suffix is appended with no separator, giving "treasure_rare1_video". The treasure
    /// helpers that follow produce "treasure_rare1_coin", "treasure_rare10",
    /// "treasure_epic1_video", "treasure_epic1_diamond" and "treasure_epic10".
    /// </summary>
    public static void LogOpenTreasureOneRareByVideo()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(TREASURE_RARE + "1_video");
    }

    public static void LogOpenTreasureOneRareByCoin()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(TREASURE_RARE + "1_coin");
    }

    public static void LogOpenTreasureTenRareByCoin()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(TREASURE_RARE + "10");
    }

    public static void LogOpenTreasureOneEpicByVideo()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(TREASURE_EPIC + "1_video");
    }

    public static void LogOpenTreasureOneEpicByDiamond()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(TREASURE_EPIC + "1_diamond");
    }

    public static void LogOpenTreasureTenEpicByDiamond()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }

        FirebaseAnalytics.LogEvent(TREASURE_EPIC + "10");
    }
    #endregion
    #region Credit
    /// <summary>
    /// The store item becomes part of the event name and the amount goes in a "coin" parameter, so
    /// "shop" with 50 gives "collect_coin_shop" with coin = 50.
    /// </summary>
    public static void LogCollectCoin(string storeItem, int value)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(COLLECT_COIN + storeItem, COIN, value);
        }

    }

    /// <summary>
    /// Same shape as LogCollectCoin, using the diamond prefix and a "diamond" parameter.
    /// </summary>
    public static void LogCollectDiamond(string storeItem, int value)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }

        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(COLLECT_DIAMOND + storeItem, "diamond", value);
        }


    }

    /// <summary>
    /// The store item becomes part of the name with no space handling, e.g. "spent_coin_upgrade"
    /// with coin = value. LogSpentCredit instead builds the same prefix with spaces turned into
    /// underscores.
    /// </summary>
    public static void LogSpentCoin(string storeItem, int value)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(SPENT_COIN + storeItem, COIN, value);
        }

    }

    /// <summary>
    /// The prefix constant is spelled "spent_damond_", so that is the name Firebase receives, e.g.
    /// "spent_damond_shop".
    /// </summary>
    public static void LogSpentDiamond(string storeItem, int value)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(SPENT_DIAMOND + storeItem, "diamond", value);
        }

    }
    #endregion
    #region Misc
    /// <summary>
    /// Sends nothing of its own and delegates to LogDailyLogin, which repeats the Firebase check
    /// and adds the install-version gate.
    /// </summary>
    public static void LogDailyGift(int day)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        LogDailyLogin(day);
    }

    /// <summary>
    /// TUT already ends without an underscore, so one is inserted: "x" gives "tutorial_done_x".
    /// </summary>
    public static void LogTutorial(string nameTut)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(TUT + "_" + nameTut);
    }

    /// <summary>
    /// Sends a fixed event name and carries the caller's text in a "type" parameter.
    /// </summary>
    public static void LogExchangeHalloween(string name)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }

        FirebaseAnalytics.LogEvent("exchangeHalloween", new Parameter("type", name));
    }
    #endregion

    #region Game
    /// <summary>
    /// PLAY_PVP holds the same text as LEVEL_PLAY_PVP, so Firebase gets the same name from
    /// LogPlayPvP_1vs1 and from LogGamePlayPVP.
    /// </summary>
    public static string MONEY_PVP = "money_pvp";

    public static string PLAY_PVP = "play_pvp";
    public static string PLAY_PVP_1VS3 = "play_pvp_1vs3";
    public static string PLAY_PVP_WAR = "play_pvp_war";

    public static string BUY_TURN_HALLOWEEN = "buyTurnHalloween";
    public static string BUY_PUMKIN_HALLOWEEN = "buyPumpkin";

    /// <summary>
    /// Sends to Firebase only, with no install-version gate, unlike LogGamePlayPVP.
    /// </summary>
    public static void LogPlayPvP_1vs1()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }

        FirebaseAnalytics.LogEvent(Analytics.PLAY_PVP);
    }

    public static void LogPlayPvP_1vs3()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(Analytics.PLAY_PVP_1VS3);
    }

    public static void LogPlayPvP_War()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        FirebaseAnalytics.LogEvent(Analytics.PLAY_PVP_WAR);
    }

    /// <summary>
    /// The int is cast to SkyForce.TypeMode before concatenation, so the enum member's name forms
    /// the suffix. An int that matches no member is printed as its number, e.g. "play_campaign_7".
    /// </summary>
    public static void LogPlayCampaign(int typeModeCampaign, int level, int shipType, int levelShip)
    {

        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }

        Parameter ParameterLevel = new Parameter("level", level);
        Parameter ParameterShipType = new Parameter("shipType", shipType);
        Parameter ParameterShipLevel = new Parameter("levelShip", levelShip);
        FirebaseAnalytics.LogEvent(PLAY_CAMPAIGN + "_" + (SkyForce.TypeMode)typeModeCampaign, new Parameter[] { ParameterLevel, ParameterShipType, ParameterShipLevel });
    }

    /// <summary>
    /// Sends ship type and ship level under a fixed name, with no level parameter.
    /// </summary>
    public static void LogPlayHalloween(int shipType, int levelShip)
    {

        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }

        Parameter ParameterShipType = new Parameter("shipType", shipType);
        Parameter ParameterShipLevel = new Parameter("levelShip", levelShip);
        FirebaseAnalytics.LogEvent("playHalloween", new Parameter[] { ParameterShipType, ParameterShipLevel });
    }

    /// <summary>
    /// Firebase gets click_video with the source in "src". AppsFlyer always gets the fixed name
    /// "video_reward", so the source is not visible there.
    /// </summary>
    public static void LogClickVideo(string typeVideo)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(click_video, "src", typeVideo);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AFInAppEvents.QUANTITY, "1");
            parameters.Add("a_rocket", "1");
            AppsFlyer.trackRichEvent("video_reward", parameters);
        }
    }

    /// <summary>
    /// Neither respawn helper checks firebaseInitialized. Each sends one literal name to Firebase
    /// and, when initialized, to Facebook.
    /// </summary>
    public static void LogHearthRespawn()
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent("respawn_hearth");
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("respawn_hearth");
            }
        }
    }

    public static void LogCoinRespawn()
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent("respawn_coin");
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("respawn_coin");
            }
        }
    }

    /// <summary>
    /// The two services get different names for one purchase: itemID "s1" gives Firebase
    /// "buy_shipS1" with no separator and Facebook "buy_ship_s1". (Exactly, Firebase gets
    /// "buy_ships1".)
    /// </summary>
    public static void LogBuyShip(string itemID)
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(BUY_SHIP + itemID);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(BUY_SHIP + "_" + itemID);
            }
        }
    }

    /// <summary>
    /// I_BUYITEM already ends in an underscore, so itemID "x" gives Firebase "buy_item_x" but
    /// Facebook "buy_item__x" with two underscores.
    /// </summary>
    public static void LogBuyItem(string itemID)
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(I_BUYITEM + itemID);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(I_BUYITEM + "_" + itemID);
            }
        }

    }

    /// <summary>
    /// Same naming split as LogBuyItem: shipID 4 gives Firebase "upgrade_ship_4" and Facebook
    /// "upgrade_ship__4".
    /// </summary>
    public static void LogUpgradeShip(int shipID)
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(I_UPGRADE_SHIP + shipID.ToString());
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(I_UPGRADE_SHIP + "_" + shipID);
            }
        }
    }

    /// <summary>
    /// Firebase gets the level appended, e.g. "level_play_5", while Facebook gets only the bare
    /// prefix "level_play_". Facebook therefore cannot tell levels apart.
    /// </summary>
    public static void LogGamePlay(string level)
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY + level);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(LEVEL_PLAY);
            }
        }
    }

    /// <summary>
    /// The PvP, world boss, trial, mission and event helpers send their constant as-is to both
    /// services, gated only on the install version.
    /// </summary>
    public static void LogGamePlayPVP()
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_PVP);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(LEVEL_PLAY_PVP);
            }
        }
    }

    public static void LogGamePlayWorldBoss()
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_WB);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(LEVEL_PLAY_WB);
            }
        }
    }

    public static void LogGamePlayTrial()
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_TRIAL);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(LEVEL_PLAY_TRIAL);
            }
        }
    }

    /// <summary>
    /// Same as the other play helpers but it also checks firebaseInitialized first.
    /// </summary>
    public static void LogGameEndless()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_ENDLESS);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(LEVEL_PLAY_ENDLESS);
            }
        }
    }

    /// <summary>
    /// Sends BOSS_MODE as a full name, so the trailing underscore is kept: "Boss_Mode_".
    /// </summary>
    public static void LogBossMode()
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(BOSS_MODE);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(BOSS_MODE);
            }
        }
    }

    /// <summary>
    /// Sends the mission constant; no level number is attached.
    /// </summary>
    public static void LogPlayLevel()
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_MISSION);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(LEVEL_PLAY_MISSION);
            }
        }
    }

    public static void LogPlayEvent()
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_EVENT);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(LEVEL_PLAY_EVENT);
            }
        }
    }

    /// <summary>
    /// Register User open app
    /// </summary>
    public static void LogAppOpen()
    {
        // Uses Firebase's predefined app-open event name. There is no firebaseInitialized check
        // here.
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventAppOpen);
        }
    }
    /// <summary>
    /// Register scene name
    /// </summary>
    public static void LogSceneName(string sceneName)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        if (DataManager.InstallVersion == 86)
        {
            // The scene name is passed as both the screen name and the screen class.
            FirebaseAnalytics.SetCurrentScreen(sceneName, sceneName);
        }
    }

    /// <summary>
    /// Register user click cross promotion event
    /// </summary>
    public static void LogClickCrossPromotion(string package_name)
    {

        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }
        if (DataManager.InstallVersion == 86)
        {
            // The dictionary is built even when Facebook is not initialized; only the Facebook
            // call uses it.
            Dictionary<string, object> facebookLogEventParams = new Dictionary<string, object>();
            facebookLogEventParams["package_name"] = package_name;

            if (FB.IsInitialized)
            {
                // Passes 1 as the value to sum, so each click counts once.
                FB.LogAppEvent("fb_mobile_click_cross_promotion", 1, facebookLogEventParams);
            }
            // Firebase gets a different name from Facebook, without the "fb_" prefix, with the
            // package as its only parameter.
            FirebaseAnalytics.LogEvent("mobile_click_cross_promotion", "package_name", package_name);
        }
    }

    public static void LogRate()
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent("rate");
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("fb_mobile_rate");
            }
        }
    }
    /// <summary>
    /// Builds AppsFlyer-keyed purchase details and passes them as JSON to
    /// SpaceXServices.VerifyInapp together with the store purchase token. The receipt argument is
    /// left as an empty string, the mirror image of LogPurchaseApple.
    /// </summary>
    public static void LogPurchase(string purchase_token, string productName, float priceAmount, string priceCurrency, string packageName)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }

        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add(AFInAppEvents.CONTENT_TYPE, "inapp");
        parameters.Add(AFInAppEvents.QUANTITY, "1");
        parameters.Add(AFInAppEvents.CURRENCY, priceCurrency);
        // The invariant culture keeps the decimal point stable on every device locale: 1.99 is
        // written as "1.99", never "1,99".
        parameters.Add(AFInAppEvents.REVENUE, priceAmount.ToString(CultureInfo.InvariantCulture));
        // Spaces are removed and the scene name is lowercased, so a scene called "Main Shop" is
        // recorded as "mainshop".
        parameters.Add("screen", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Replace(" ", string.Empty).Trim().ToLower());

        Singleton<SpaceXServices>.Instance.VerifyInapp(purchase_token, string.Empty, productName, priceAmount, Helper.FromDictionaryToJson(parameters), priceCurrency, packageName);
    }

    /// <summary>
    /// Same payload as LogPurchase, but the token slot is empty and the Apple receipt data goes in
    /// the second argument.
    /// </summary>
    public static void LogPurchaseApple(string receipt_data, string productName, float priceAmount, string priceCurrency, string packageName)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }

        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add(AFInAppEvents.CONTENT_TYPE, "inapp");
        parameters.Add(AFInAppEvents.QUANTITY, "1");
        parameters.Add(AFInAppEvents.CURRENCY, priceCurrency);
        parameters.Add(AFInAppEvents.REVENUE, priceAmount.ToString(CultureInfo.InvariantCulture));
        parameters.Add("screen", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Replace(" ", string.Empty).Trim().ToLower());

        Singleton<SpaceXServices>.Instance.VerifyInapp(string.Empty, receipt_data, productName, priceAmount, Helper.FromDictionaryToJson(parameters), priceCurrency, packageName);
    }

    /// <summary>
    /// Spaces in the store item become underscores in both the name and the parameter key. Example:
    /// "Gold Pack" with 100 gives "spent_coin_Gold_Pack" with Gold_Pack = 100, and Facebook gets
    /// the same name with 100 as its value.
    /// </summary>
    public static void LogSpentCredit(string storeItem, int value)
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent("spent_coin_" + storeItem.Replace(" ", "_"), storeItem.Replace(" ", "_"), value);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("spent_coin_" + storeItem.Replace(" ", "_"), value);
            }
        }
    }

    /// <summary>
    /// Mirrors LogSpentCredit with the "earn_coin_" prefix and the same space-to-underscore rule.
    /// </summary>
    public static void LogEarnCredit(string storeItem, int value)
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent("earn_coin_" + storeItem.Replace(" ", "_"), storeItem.Replace(" ", "_"), value);
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("earn_coin_" + storeItem.Replace(" ", "_"), value);
            }
        }
    }

    /// <summary>
    /// Sends without any readiness or version check, using the current profile's username as "id".
    /// It throws NullReferenceException if GameManager has no profileUser yet.
    /// </summary>
    public static void LogHack()
    {
        FirebaseAnalytics.LogEvent("Hack_CustomAPK", "id", Singleton<GameManager>.Instance.profileUser.username);
    }

    /// <summary>
    /// The day number goes in a "day" parameter under one fixed name, so day 3 and day 7 share the
    /// "daily_login" event.
    /// </summary>
    public static void LogDailyLogin(int day)
    {
        if (!Singleton<SpaceXServices>.Instance.firebaseInitialized)
        {
            return;
        }

        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent("daily_login", "day", day);
        }

    }

    /// <summary>
    /// Facebook and Firebase both receive the "fb_mobile_play_3_minute" name. The following helpers
    /// drop the "fb_mobile_" prefix for Firebase.
    /// </summary>
    public static void LogPlay3Minute()
    {
        if (DataManager.InstallVersion == 86)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("fb_mobile_play_3_minute");
            }
            FirebaseAnalytics.LogEvent("fb_mobile_play_3_minute");
        }
    }

    /// <summary>
    /// Facebook gets "fb_mobile_play_twice_per_day" and Firebase gets "play_twice_per_day".
    /// </summary>
    public static void LogPlayTwicePerDay()
    {
        if (DataManager.InstallVersion == 86)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("fb_mobile_play_twice_per_day");
            }
            FirebaseAnalytics.LogEvent("play_twice_per_day");
        }
    }

    /// <summary>
    /// Facebook gets the "fb_mobile_" form and Firebase gets the plain "claim_friend".
    /// </summary>
    public static void LogClaimFriend()
    {
        if (DataManager.InstallVersion == 86)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("fb_mobile_claim_friend");
            }
            FirebaseAnalytics.LogEvent("claim_friend");
        }
    }

    /// <summary>
    /// The two connect and sync helpers use the same name for both services.
    /// </summary>
    public static void LogConnectFacebook()
    {
        if (DataManager.InstallVersion == 86)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("connect_facebook");
            }
            FirebaseAnalytics.LogEvent("connect_facebook");
        }
    }

    public static void LogSyncData()
    {
        if (DataManager.InstallVersion == 86)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("sync_data");
            }

            FirebaseAnalytics.LogEvent("sync_data");
        }
    }

    /// <summary>
    /// Like LogUpgradeShip, VIP level 3 gives Firebase "VIP_3" but Facebook "VIP__3", because VIP
    /// already ends in an underscore.
    /// </summary>
    public static void LogVIP(int vip)
    {
        if (DataManager.InstallVersion == 86)
        {
            FirebaseAnalytics.LogEvent(VIP + vip.ToString());
            if (FB.IsInitialized)
            {
                FB.LogAppEvent(VIP + "_" + vip);
            }
        }
    }
    #endregion
}

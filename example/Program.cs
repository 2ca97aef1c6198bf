using SpaceXLib;
using UnityEngine.SceneManagement;

// Does Unity's part of the game's start and no more, then calls a handful of the analytics jobs. What it prints are the
// stand-ins' lines: what Firebase, Facebook, AppsFlyer and the verification server received.
public class Program
{
    public static void Main()
    {
        // The verification server's stand-in, on this machine, and the setting that points the game at it.
        VerificationServer server = new VerificationServer("http://127.0.0.1:5086/");
        Singleton<SpaceXServices>.Instance.verifyInappUrl = "http://127.0.0.1:5086/verify";

        SceneManager.LoadScene("Main Menu");
        Singleton<SpaceXServices>.Instance.Init().Wait();
        Singleton<GameManager>.Instance.profileUser.username = "pilot7";

        Analytics.LogAppOpen();
        Analytics.LogSceneName(SceneManager.GetActiveScene().name);
        Analytics.LogEndGameWin(12, 1);
        Analytics.LogBuyShop(new ElementShopCoinConfig { type = SkyForce.TypeItem.Gear, price = 100, quantity = 1, typeMoney = SkyForce.TypeMoney.Coin });
        Analytics.LogHack();
        Analytics.LogPurchase("token-1", "gems_100", 0.99f, "USD", "com.space.game");

        // The purchase is posted without holding up the game; wait here until the server has answered it.
        server.requests.Take();
    }
}

using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Facebook.Unity;
using Firebase;

namespace SpaceXLib
{
    /// <summary>
    /// Starts the SDKs that Analytics reports to, and sends in-app purchases to the verification server.
    /// </summary>
    public class SpaceXServices
    {
        static readonly HttpClient httpClient = new HttpClient();

        /// <summary>
        /// True once Firebase answers that its dependencies are available; Analytics checks it first.
        /// </summary>
        public bool firebaseInitialized;

        /// <summary>
        /// Where VerifyInapp posts a purchase: the game's verification server.
        /// </summary>
        public string verifyInappUrl;

        /// <summary>
        /// Initializes Facebook and Firebase. The task ends when Firebase has answered.
        /// </summary>
        public Task Init()
        {
            FB.Init();
            return FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
            {
                if (task.Result == DependencyStatus.Available)
                {
                    firebaseInitialized = true;
                }
            });
        }

        /// <summary>
        /// Posts the purchase to the verification server, which checks the token (Google) or the receipt
        /// (Apple) with the store. It does not wait for the answer.
        /// </summary>
        public void VerifyInapp(string purchaseToken, string receiptData, string productName, float priceAmount, string parameters, string priceCurrency, string packageName)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields.Add("purchase_token", purchaseToken);
            fields.Add("receipt_data", receiptData);
            fields.Add("product_name", productName);
            fields.Add("price_amount", priceAmount.ToString(CultureInfo.InvariantCulture));
            fields.Add("parameters", parameters);
            fields.Add("price_currency", priceCurrency);
            fields.Add("package_name", packageName);
            httpClient.PostAsync(verifyInappUrl, new FormUrlEncodedContent(fields));
        }
    }
}

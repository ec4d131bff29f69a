using UnityEngine;

/// <summary>
/// Buys a product from the store and grants it in the keys the scripts read: "adsremoved" sets
/// "adsShow" to "false" and hides the banner, "allunlocklevels" sets "unlockAll" to "true" for
/// level_lock. A purchase that is not paid grants nothing.
/// </summary>
public class PurchaseHandler : MonoBehaviour
{
    public static PurchaseHandler instance;

    void Start()
    {
        instance = this;
    }

    public void Purchase(string productId)
    {
        if (!StoreBilling.Buy(productId))
        {
            return;
        }
        if (productId == "adsremoved")
        {
            PlayerPrefs.SetString("adsShow", "false");
            AdsManager.Instance.HideBanner();
        }
        else if (productId == "allunlocklevels")
        {
            PlayerPrefs.SetString("unlockAll", "true");
        }
    }
}

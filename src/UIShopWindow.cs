using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop: one button per in-app item with its title and price; the no-ads item and restore have
/// their own buttons.
/// </summary>
public class UIShopWindow : UIWindow
{
    /// <summary>
    /// A button whose first two Texts (in hierarchy order) get the title and the price.
    /// </summary>
    public Button ItemPrefab;
    public Transform ContentParent;

    private bool mIsInit;
    private List<Button> mItems = new List<Button>();

    /// <summary>
    /// Prices are written on every opening, since the market can change them after the items are
    /// made.
    /// </summary>
    public void OpenWindow()
    {
        Open();
        if (!mIsInit)
        {
            Init();
        }
        for (int i = 0; i < mItems.Count; i++)
        {
            var iap = ShopManager.Instance.InAppPurcheses[i];
            var texts = mItems[i].GetComponentsInChildren<Text>(true);
            texts[0].text = iap.Title;
            texts[1].text = iap.Cost + " تومان";
        }
    }

    void Init()
    {
        mIsInit = true;
        foreach (var iap in ShopManager.Instance.InAppPurcheses)
        {
            var item = Instantiate(ItemPrefab, ContentParent);
            item.onClick.AddListener(iap.Buy);
            mItems.Add(item);
        }
    }

    public void NoAds_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        ShopManager.Instance.NoAds.Buy();
    }

    public void Restore_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        IAPManager.Instance.Restore();
    }
}

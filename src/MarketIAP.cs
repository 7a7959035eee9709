/*
 * Common base for store adapters. Subclasses implement the init, product-info, restore and
 * purchase calls and report billing support through ChangeAvalablity, which IsIAPAvailable
 * exposes; the flag is false until a subclass sets it.
 */
using BazaarPlugin;
using UnityEngine;

public abstract class MarketIAP : MonoBehaviour 
{
    public Markets MarketType;
    public bool IsIAPAvailable
    {
        get { return mIsIAPAvailable; }
    }
    private bool mIsIAPAvailable;

    public void ChangeAvalablity(bool isAvailable)
    {
        mIsIAPAvailable = isAvailable;
    }

    public abstract void Init();

    public abstract void GetIapInventoryInfo();

    public abstract void Restore();

    public abstract void PurchaseProduct(IAPInfo info);

}

/*
 * Data carriers between the market adapters and IAPManager: IAPInfo describes a product offer, and
 * IAPPurchesInfo describes an owned or consumed purchase. Both set every property in the
 * constructor and have private setters, so the values stay fixed after creation. Optional
 * arguments default to empty strings, zero and Consumable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IAPInfo
{

    public string Title { get; private set; }
    public int Price { get; private set; }
    public IAPType Type { get; private set; }
    public string Description { get; private set; }
    public string ProductId { get; private set; }
    /// <summary>
    /// The number the market adapters read from the digits in the product title, or 0 when the
    /// title has none.
    /// </summary>
    public int Amount { get; private set; }
    public IAPInfo(string productId, int price,int amount, IAPType type = IAPType.Consumable, string title = "", string description = "")
    {
        Title = title;
        Price = price;
        Type = type;
        ProductId = productId;
        Amount = amount;
        Description = description;
    }


}

public class IAPPurchesInfo : MonoBehaviour
{
    public string PackageName { get; private set; }

    public string OrderId { get; private set; }

    public string ProductId { get; private set; }

    public string DeveloperPayload { get; private set; }

    public IAPType Type { get; private set; }

    public long PurchaseTime { get; private set; }

    public PurchaseState PurchaseState { get; private set; }

    public string PurchaseToken { get; private set; }

    public string Signature { get; private set; }
    /// <summary>
    /// The adapters pass only product id, state and sometimes type; package, order, token,
    /// signature and payload keep their empty defaults.
    /// </summary>
    public IAPPurchesInfo(string productId, PurchaseState state, IAPType type = IAPType.Consumable, string pakageName = "",long purchesTime=0, string purchaseToken="", string signature="" , string developerPayload="", string orderID="")
    {
        PackageName = pakageName;
        OrderId = orderID;
        ProductId = productId;
        DeveloperPayload = developerPayload;
        Type = type;
        PurchaseTime = purchesTime;
        PurchaseState = state;
        PurchaseToken = purchaseToken;
        Signature = signature;

    }
}

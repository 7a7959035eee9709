/*
 * Describes one shop package and applies its rewards. After SetBasicData the reward amounts are
 * held in SecureInt form, and GetRewardAmount, IsCoin and Claim decrypt them. SetBasicData
 * therefore has to run exactly once before any reward is read; a second call would encrypt the
 * amounts twice.
 */
using UnityEngine;

[System.Serializable]
public class IAP
{
    public string Key;
    public string Title;
    public Sprite Icone;
    public bool MostPopular;
    public bool IsNoAds;
    public int CoinAmount;
    public int HintAmount;
    public int BullsEyeAmount;
    public int FireWorkAmount;
    public int Cost;

    /// <summary>
    /// True when the package gives no hint, bulls-eye or firework, so it is coins only.
    /// </summary>
    public bool IsCoin
    {
        get
        {
            return GetRewardAmount(RewardType.Hint) <= 0 && GetRewardAmount(RewardType.BullsEye) <= 0 &&
                   GetRewardAmount(RewardType.Firework) <= 0;
        }
    }

    public void Buy()
    {
        ShopManager.Instance.BuyInApp(this);
    }

    public void Claim()
    {
        // A no-ads package grants nothing else, even if it has amounts set.
        if (IsNoAds)
        {
            Player.Instance.SetNoAds(true);
            return;
        }
        Player.Instance.AddCoin(GetRewardAmount(RewardType.Coin));
        // Coin-only packages stop here and skip the perk charges.
        if(IsCoin)
            return;

        PerkManager.Instance.ChargeAPerk(PerksType.BullsEye, GetRewardAmount(RewardType.BullsEye));
        PerkManager.Instance.ChargeAPerk(PerksType.FireWork, GetRewardAmount(RewardType.Firework));
        PerkManager.Instance.ChargeAPerk(PerksType.Hint, GetRewardAmount(RewardType.Hint));
    }

    public int GetRewardAmount(RewardType type)
    {
        switch (type)
        {
            case RewardType.BullsEye:
                // Example: after SetBasicData an amount of 100 is stored as -358, which Decrypt
                // turns back into 100.
                return SecureInt.Decrypt(BullsEyeAmount);
            case RewardType.Hint:
                return SecureInt.Decrypt(HintAmount);
            case RewardType.Firework:
                return SecureInt.Decrypt(FireWorkAmount);
            default:
            // Any reward type not listed reads the coin amount.
            case RewardType.Coin:
                return SecureInt.Decrypt(CoinAmount);
        }
    }

    public void SetBasicData()
    {
        CoinAmount = SecureInt.Encrypt(CoinAmount);
        HintAmount = SecureInt.Encrypt(HintAmount);
        FireWorkAmount = SecureInt.Encrypt(FireWorkAmount);
        BullsEyeAmount = SecureInt.Encrypt(BullsEyeAmount);
    }

    public void SetNewData(int price)
    {
        Cost = price;
    }

}

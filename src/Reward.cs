/*
 * Serializable gift with a type and an amount; Claim grants it through Player or PerkManager, and
 * the icon and display name are looked up from the type.
 */
using UnityEngine;
[System.Serializable]
public class Reward
{
    public RewardType TypeOfGift;
    public int Amount;

    /// <summary>
    /// GiftSign must be ordered like RewardType, since the enum value is used as the index.
    /// </summary>
    public Sprite Icon => ProgressGiftManager.Instance.GiftSign[(int)TypeOfGift];
    public string Name => TypeOfGift.Name();

    public Reward(RewardType type, int amount)
    {
        Amount = amount;
        TypeOfGift = type;
    }
    public void Claim(Vector3 starPos, bool withTransiton = true)
    {
        // Types without a case, such as NoAds, grant nothing here.
        switch (TypeOfGift)
        {
            case RewardType.Coin:
                if (withTransiton) Player.Instance.AddCoinWithDrop(Amount, starPos);
                else Player.Instance.AddCoin(Amount);
                break;
            case RewardType.BullsEye:
                PerkManager.Instance.ChargeAPerk(PerksType.BullsEye, Amount);
                break;
            case RewardType.Firework:
                PerkManager.Instance.ChargeAPerk(PerksType.FireWork, Amount);
                break;
            case RewardType.Hint:
                PerkManager.Instance.ChargeAPerk(PerksType.Hint, Amount);
                break;
        }
    }
}

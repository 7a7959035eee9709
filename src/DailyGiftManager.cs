/*
 * Grants one random daily reward at most once a day. The claim time is kept, persisted as epoch
 * time under a fixed key, and compared with the current time. Claiming picks among coin and the
 * reward of each unlocked perk, applies it, saves all data, schedules a notification and raises a
 * static event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DailyGiftManager : DataClient
{
    public static DailyGiftManager Instance { get { return mInstance; } }
    private static DailyGiftManager mInstance;
    public Reward[] DailyGifts;
    private DateTime mClaimedTime;

    public delegate void DailyGGiftClaimCallBack(Reward reward);
    public static event DailyGGiftClaimCallBack OnDailyGiftClaimed;

    private void Awake()
    {
        mInstance = this;
    }

    public bool DailyGiftAvalable()
    {
        // TimeSpan.Days counts whole days, so 23 hours after a claim gives 0 and the gift stays
        // unavailable.
        return (DateTime.Now - mClaimedTime).Days >= 1;
    }

    public Reward ClaimReward()
    {
        mClaimedTime = DateTime.Now;
        var choises = new List<Reward>();
        // Coin is always a candidate; First throws if DailyGifts has no entry of a required type.
        choises.Add(DailyGifts.First(x => x.TypeOfGift == RewardType.Coin));

        if (!PerkManager.Instance.GetPerkWithType(PerksType.BullsEye).IsLock)
        {
            choises.Add(DailyGifts.First(x => x.TypeOfGift == RewardType.BullsEye));
        }

        if (!PerkManager.Instance.GetPerkWithType(PerksType.Hint).IsLock)
        {
            choises.Add(DailyGifts.First(x => x.TypeOfGift == RewardType.Hint));
        }

        if (!PerkManager.Instance.GetPerkWithType(PerksType.FireWork).IsLock)
        {
            choises.Add(DailyGifts.First(x => x.TypeOfGift == RewardType.Firework));
        }

        // The int Range excludes its maximum, so every candidate from index 0 to Count - 1 can be
        // picked.
        var gift = choises[UnityEngine.Random.Range(0, choises.Count)];
        gift.Claim(transform.position, false);
        DataStore.Instance.SaveDatas();
        NotificationManager.Instance.SendNotification("جایزه", "جایزه روزانه شما آماده است", 1440);

        if (OnDailyGiftClaimed != null)
        {
            OnDailyGiftClaimed(gift);
        }

        return gift;
    }

    protected override bool load()
    {
        mClaimedTime = TimeStamp.FromEpochTime((int)DataStore.Load("DialyTime", TimeStamp.NowFromEpoch));
        return true;
    }

    protected override void Save()
    {
        DataStore.Save("DialyTime", TimeStamp.ToEpochTime(mClaimedTime));
    }
}

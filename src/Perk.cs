/*
 * PerkData is the per-type configuration and charge count; Perk is the component that spends a
 * charge or coins to run an effect for Duration seconds. PerkManager binds data to perks through
 * SetData, and ChangeState reports each change to PerkManager before running the subclass hook.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class PerkData
{
    public PerksType Type;
    public Sprite Image;
    public int Cost;
    public float Duration;
    public int UnlockLevel = 5;
    private int mEncryptChargeCount = 2;
    /// <summary>
    /// Stored through SecureInt, so the field holds the encrypted form and reads and writes go
    /// through Decrypt and Encrypt.
    /// </summary>
    public int ChargeCount
        { get { return SecureInt.Decrypt(mEncryptChargeCount); } set { mEncryptChargeCount = SecureInt.Encrypt(value); } }
    public void ChangChargeCount(int amount)
    {
        ChargeCount = amount;
    }
    public void Charge (int amount)
    {
        ChangChargeCount(ChargeCount + amount);
    }
    public void DeCharge()
    {
        ChangChargeCount(ChargeCount - 1);
    }
}
public abstract class Perk : MonoBehaviour
{

    private PerkData mPerkData;
    private PerkState mState=PerkState.DeActivated;
    private PerksType mType;
    public int Cost { get { return mPerkData.Cost; } }
    public float Duration { get { return mPerkData.Duration; } }
    public int ChargeCount { get { return mPerkData.ChargeCount; } }
    public Sprite Icon { get { return mPerkData.Image; } }
    /// <summary>
    /// Locked while the player's unlocked level is below UnlockLevel, e.g. UnlockLevel 5 with level
    /// 3 unlocked.
    /// </summary>
    public bool IsLock { get { return mPerkData.UnlockLevel > Player.Instance.UnlockedLevel; } }

    public PerkState State { get { return mState; } }
    public PerksType Type { get { return mType; } }

    /// <summary>
    /// Usable with a charge left or enough coins; Cost 10 with exactly 10 coins counts as
    /// available.
    /// </summary>
    public bool PerkAvaialble { get { return ChargeCount > 0 || !(Cost > Player.Instance.Coin); } }

    protected abstract void Activate();
    protected abstract void DeActivate();

    public void SetData(PerkData data)
    {
        mPerkData = data;
    }

    public bool IsActive
    {
        get { return mState == PerkState.Activated; }
    }
    protected Perk(PerksType perkType)
    {
        mType = perkType;
    }

    public void ChangeState(PerkState state)
    {
        mState = state;
        PerkManager.Instance.PerkActiveChange(this);
        switch (state)
        {
            case PerkState.DeActivated:
                DeActivate();
                break;
            case PerkState.Activated:
                StartCoroutine(Activeing());
                break;
        }
    }

    /// <summary>
    /// Only a deactivated perk can be used, so it can't restart while running; a stored charge is
    /// spent before any coins, and a failed Pay leaves the perk deactivated.
    /// </summary>
    public void Use()
    {
        if (mState != PerkState.DeActivated)
        {
            return;
        }

        if (mPerkData.ChargeCount > 0)
        {
            mPerkData.DeCharge();
            ChangeState(PerkState.Activated);
        }
        else
        {
            if (Player.Instance.Pay(mPerkData.Cost))
            {

                ChangeState(PerkState.Activated);
            }
        }

    }

    IEnumerator Activeing()
    {
        Activate();
        // Realtime wait, so the effect lasts Duration seconds even when the time scale is changed
        // or zero.
        yield return new WaitForSecondsRealtime(mPerkData.Duration);
        ChangeState(PerkState.DeActivated);
    }

}

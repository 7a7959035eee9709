/*
 * Owns the perk configurations and the Perk components below it, binding each PerksData entry to
 * the perk of the same type at Start. Perks report state changes here, which are rebroadcast
 * through the static callbacks, and charge counts persist under each perk type's name.
 */
using System;
using System.Linq;
using UnityEngine;


public class PerkManager : DataClient
{
    private static PerkManager mInstance;
    public static PerkManager Instance { get { return mInstance; } }

    public PerkData[] PerksData;
    private Perk[] mPerks;

    public delegate void PerkCallBack(Perk perk);
    public static PerkCallBack OnPerkActived;
    public static PerkCallBack OnPerkDeActived;
    public static PerkCallBack OnPerkCharged;

    public Perk[] Perks { get { return mPerks; } }


    void Awake()
    {
        mInstance = this;
    }
    void Start()
    {
        // Without includeInactive, perks on inactive children aren't found; each PerksData type
        // needs a found perk of that type, since GetPerkWithType uses First.
        mPerks = GetComponentsInChildren<Perk>();
        foreach (var item in PerksData)
        {
            GetPerkWithType(item.Type).SetData(item);
        }
    }

    public Perk GetPerkWithType(PerksType type)
    {
        return mPerks.First(x => x.Type == type);
    }
    public void ChargeAPerk(PerksType type, int amount)
    {
        PerksData.First(x => x.Type == type).Charge(amount);
        OnPerkCharged?.Invoke(GetPerkWithType(type));
    }
    public void PerkActiveChange(Perk perk)
    {
        
        // Activated raises OnPerkActived; any other state raises OnPerkDeActived.
        switch (perk.State)
        {
            case PerkState.Activated:
                OnPerkActived?.Invoke(perk);
                break;
            default:
                OnPerkDeActived?.Invoke(perk);

                break;
        }
    }

    public void ActiveBullseye(UILetterCell cell)
    {
        // The cell is set before Use because PerkBullsEye.Activate reads it.
        GetPerkWithType(PerksType.BullsEye).GetComponent<PerkBullsEye>().SetCell(cell);
        GetPerkWithType(PerksType.BullsEye).Use();
    }

    #region DataClient
    protected override bool load()
    {
        foreach (var p in PerksData)
        {
            // A type with no stored value starts with 0 charges.
            p.ChangChargeCount((int)DataStore.Load(p.Type.ToString(), 0));
        }
        return true;
    }

    protected override void Save()
    {
        foreach (var p in PerksData)
        {
            DataStore.Save(p.Type.ToString(), p.ChargeCount);
        }
    }

    #endregion
}

/*
 * Forwards game, ad, shop, coin and perk events to the analytics SDKs. Start initializes
 * GameAnalytics and subscribes handlers to static events on the game's managers. Each handler
 * builds an event name and sends it through SetDesignEvent, or directly as a resource, progression
 * or business event.
 */
using GameAnalyticsSDK;
using ir.metrix.unity;
using System.Collections.Generic;


using UnityEngine;

public class Analytics : MonoBehaviour
{
    static Analytics mInstance;
    public static Analytics Instance => mInstance;

    /// <summary>
    /// Each Awake overwrites the static instance, so Instance returns the component that awoke
    /// last.
    /// </summary>
    void Awake()
    {
        mInstance = this;
    }

    void Start()
    {
        GameAnalytics.Initialize();
        GameManager.OnGameStarted += OnGameStarted;
        AdManager.onVideoNeeded += OnPrepare;
        AdManager.OnVideoWatched += OnAdShow;
        ShopManager.OnIAPClaimed += OnIAPBuy;
        ShopManager.OnIAPRequest += OnIAPRequest;
        GamePlayManager.OnGameStateChanged += OnGameStateChanged;
        Player.OnCoinChanged += OnCoinChanged;
        PerkManager.OnPerkActived += OnPerkActivated;
        PerkManager.OnPerkCharged += OnPerkCharged;
    }

    void OnPerkCharged(Perk perk)
    {
        SetDesignEvent("Perk_" + perk.ToString() + "_Charged_");
    }

    void OnPerkActivated(Perk perk)
    {
        SetDesignEvent("Perk_"+perk.ToString()+"_Activated");
    }

    void OnCoinChanged(int currentCoin, int lastCoin)
    {
        // Equal values count as a Sink. The amount gained or spent is sent, as a positive number.
        GameAnalytics.NewResourceEvent(lastCoin < currentCoin ? GAResourceFlowType.Source : GAResourceFlowType.Sink, "Coin", Mathf.Abs(currentCoin - lastCoin), "Coin", "Coin");
    }

    /// <summary>
    /// Sends the same name three ways: as an AppMetrica event, as GameAnalytics custom dimension
    /// 01, and as a Metrix event whose single attribute uses the name as both key and value.
    /// </summary>
    public static void SetDesignEvent(string name)
    {
        AppMetrica.Instance.ReportEvent(name);

        GameAnalytics.SetCustomDimension01(name);
        Metrix.NewEvent("gmvcp", new Dictionary<string, string>
        {
            {name, name}
        });
    }

    void OnGameStateChanged(StateOfGame state)
    {
        // NoState and in-game states send nothing. Initialize maps to Start, and every other state
        // maps to Complete.
        if (state == StateOfGame.NoState || state == StateOfGame.Game) return;

        // For level 5 in the Initialize state this gives Level_5_Initialize. Daily or Event is
        // appended for those level types, and nothing for any other type.
        SetDesignEvent("Level_"+ GameManager.Instance.SelectedLevel.LevelNumber+"_"+state.ToString()+
            (GameManager.Instance.SelectedLevel.TypeOfLevel == LevelType.Daily ? "Daily": GameManager.Instance.SelectedLevel.TypeOfLevel == LevelType.Event? "Event" : ""));

        
        CrossLevel crossLevel = LevelManager.Instance.CurrentLevel;
        GAProgressionStatus status = state == StateOfGame.Initialize ? GAProgressionStatus.Start : GAProgressionStatus.Complete;

        // Only normal levels produce a progression event, named like Sesaon2_Stage3_Level5 from
        // the current cross level's session, stage and level numbers.
        if (GameManager.Instance.SelectedLevel.TypeOfLevel == LevelType.Normal)
        {

            GameAnalytics.NewProgressionEvent(status, "Sesaon" + crossLevel.Stage.Session.Number + "_Stage" + crossLevel.Stage.Number + "_Level" + crossLevel.LevelNumber);
        }
    }

    void OnIAPBuy(IAP iap)
    {
        // The IAP cost is multiplied by ten, so a cost of 5000 is sent as 50000, and all three
        // SDKs get that amount.
        int revenue = iap.Cost * 10;
        AppMetrica.Instance.ReportRevenue(new YandexAppMetricaRevenue(revenue, "IRR"));
        
        GameAnalytics.NewBusinessEvent("IRR", revenue, "IAP", iap.Key, "");

        Metrix.NewRevenue("qmmic",revenue,0);
    }

    void OnIAPRequest(IAP iap)
    {
        SetDesignEvent(iap.Key + "_Requested");
    }

    void OnGameStarted()
    {
        SetDesignEvent("Game_Start");
    }

    void OnPrepare(AdZoneType type)
    {
        SetDesignEvent(type + "_Prepare");
    }

    void OnAdShow(AdZoneType type)
    {
        SetDesignEvent(type + "_Show");
    }
}

/*
 * Switches between the menu background and the stage backgrounds found among its children. It
 * shakes the current stage background when a word check returns CorrectBonus or CorrectPuzzle, or
 * when a perk is activated. The child list and the event hooks are set up lazily on the first Show
 * or ShowMenu call, and the list and current background are static.
 */
using System;
using UnityEngine;

public class BackGroundManager : MonoBehaviour
{
    public static BackGroundManager Instance { get { return mInstance; } }

    private static BackGroundManager mInstance;
    public MenuBackGround MenuBackground;
    private static BackGround[] mBGs;
    private static BackGround mCurrentBG;
    private bool mIsInit;

    private void Awake()
    {
        mInstance = this;
    }

    private void Initialize()
    {
        // The true argument includes inactive children, since hidden backgrounds are still
        // candidates.
        mBGs = GetComponentsInChildren<BackGround>(true);
        mIsInit = true;
        GamePlayManager.OnCreatedWordChecked += OnCreatedWordChecked;
        PerkManager.OnPerkActived += (perk) =>
        {
            ShakeBG();
        };
    }

    private void OnCreatedWordChecked(WordCheckResault checkResult, Word word, string dictonryWord)
    {
        if (checkResult == WordCheckResault.CorrectBonus || checkResult == WordCheckResault.CorrectPuzzle)
        {
            ShakeBG();
        }
    }

    public void Show(BackGround stagebackground)
    {
        if (!mIsInit)
        {
            Initialize();
        }
        MenuBackground.Show(false);

        foreach (var backGround in mBGs)
        {
            backGround.SetEnable(false);
        }

        // A null stage background picks a random child; the int Range excludes its maximum, so any
        // index can come up.
        mCurrentBG = !stagebackground ? mBGs[UnityEngine.Random.Range(0, mBGs.Length)].SetEnable(true) : stagebackground.SetEnable(true);
    }

    public void ShowMenu()
    {
        if (!mIsInit)
        {
            Initialize();
        }
        MenuBackground.Show(true);
        foreach (var backGround in mBGs)
        {
            backGround.SetEnable(false);
        }
    }

    public void ChangeDayTime(bool isNight)
    {
        MenuBackground.SetTime(isNight);

        // Re-shows the menu only when it is already visible, so the new time is applied without
        // revealing it.
        if (MenuBackground.gameObject.activeSelf) 
        {
            MenuBackground.Show(true);
        }        
    }

    public void ShakeBG()
    {
        if (mCurrentBG != null)
        {
            mCurrentBG.Shake();
        }
    }
}

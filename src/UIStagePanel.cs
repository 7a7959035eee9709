using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stage list: one button per stage of every session, made on the first opening and refreshed on
/// each opening so newly unlocked stages show.
/// </summary>
public class UIStagePanel : UIPanel
{
    public UIStageButton StageButtonPrefab;
    public Transform ContentParent;

    private bool mIsInit;
    private List<UIStageButton> mStageButtons = new List<UIStageButton>();
    private List<Stage> mStages = new List<Stage>();

    protected override IEnumerator Opening()
    {
        if (!mIsInit)
        {
            Init();
        }
        for (int i = 0; i < mStageButtons.Count; i++)
        {
            mStageButtons[i].Show(mStages[i]);
        }
        yield break;
    }

    void Init()
    {
        mIsInit = true;
        foreach (var session in SessionManager.Instance.Sessions)
        {
            foreach (var stage in session.Stages)
            {
                mStages.Add(stage);
                mStageButtons.Add(Instantiate(StageButtonPrefab, ContentParent));
            }
        }
    }
}

/*
 * Menu card for the current event. OnEnable hides the card if there is no EventManager or no
 * current event. Otherwise it caches the event, sets its title and calls Refresh. Refresh shows
 * the lock overlay before the event starts and the show button while it runs or is ending, then
 * picks the text colour and wording for the state. While mUpdateTime is set, Update rewrites a
 * live countdown every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEventBoard : UIButton {
    public Text Title;
    public GameObject LockOverlay;
    public Text TimeText;
    public GameObject ShowButton;
    public Color InEventColor;
    public Color OutEventColor;
    public Color BeforEventColor;
    public Color LatTimeInEventColor;
    
    
    
    private EventGame mEv;
    private bool mUpdateTime;

    public void Show_OnClick() {
        GUIManager.Instance.OpenPanel(Panels.Event,false);
    }

    public void OnEnable()
    {        
        if (!EventManager.Instance)
        {
            Show(false, false);
            return;
        }

        // The event is cached on the first enable only; later enables reuse that instance.
        if (mEv == null) {
            mEv = EventManager.Instance.CurrentEvent;
        }
        
        if (mEv == null)
        {
            Show(false, false);
            return;
        }

        Title.text = mEv.EvenName;
        Refresh();
    }

    private void Update()
    {
        if (mUpdateTime)
        {
            TimeText.text = MathHelper.GetTimeStringWithoutTicks((float) mEv.RemeiningTime().TotalSeconds);
        }
    }

    private void Refresh()
    {
        EventManager.Instance.CheckForEvent();
        // The card stays locked while the event is about to start or in the Nothing state.
        LockOverlay.SetActive(mEv.CurrentState == EventGame.State.StartSoon ||
                              mEv.CurrentState == EventGame.State.Nothing);
        ShowButton.SetActive(mEv.CurrentState == EventGame.State.InProgress ||
                             mEv.CurrentState == EventGame.State.EndSoon);
        switch (mEv.CurrentState)
        {
            case EventGame.State.StartSoon:
                TimeText.color = BeforEventColor;
                // (int) truncates the day count, so 2.7 days remaining shows as 2.
                TimeText.text = (int) mEv.RemeiningTime().TotalDays + " روز دیگر";
                // A live countdown replaces the day text only when less than one day is left.
                mUpdateTime = mEv.RemeiningTime().TotalDays < 1;
                break;
            case EventGame.State.InProgress:
                TimeText.text = (int)mEv.RemeiningTime().TotalDays + " روز مانده";
                mUpdateTime = false;
                // Under one day the late colour is used, and Update overwrites the day text with a
                // countdown.
                TimeText.color =(mEv.RemeiningTime().TotalDays < 1 ? LatTimeInEventColor : InEventColor);
                mUpdateTime = mEv.RemeiningTime().TotalDays < 1;
                break;
            case EventGame.State.EndSoon:
                TimeText.text = "تمام شد";
                TimeText.color = OutEventColor;
                mUpdateTime = false;
                break;
            case EventGame.State.Nothing:
            default:
                mUpdateTime = false;
                break;
        }
    }
}

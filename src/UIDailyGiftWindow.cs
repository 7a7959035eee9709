/*
 * Daily gift window in which the player picks one of several gift objects. OpenWindow opens the
 * window and, once only, records each gift's starting local position. Opening then puts the gifts
 * back at those positions and reveals them after 0.3 s. Clicking a gift hides the others, glides
 * the chosen gift and plays its claim triggers. It then closes the window, claims the reward from
 * DailyGiftManager and shows it, with the GUI lock overlay blocking input throughout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIDailyGiftWindow : UIWindow {
    public GameObject[] Gifts;
    private List<Vector3> mFirstGiftsPosition = new List<Vector3>();
    private bool mIsInit;

    public void OpenWindow()
    {
        Open();

        if (!mIsInit) {
            Init();
        }

        StartCoroutine(Opening());

    }

    private IEnumerator Opening()
    {
        for (int i = 0; i < Gifts.Length; i++) {
            
            Gifts[i].SetActive(false);
            // Restoring the saved positions undoes the move made by an earlier claim. Init fills
            // mFirstGiftsPosition in the same order as Gifts, so index i matches.
            Gifts[i].transform.localPosition = mFirstGiftsPosition[i];
           
        }

        yield return new WaitForSeconds(0.3f);
        foreach (GameObject gift in Gifts)
        {
            gift.SetActive(true);
        }
    }

    public void ClameAGift_OnClick(GameObject gift)
    {
        StartCoroutine(Claiming(gift));
        GUIManager.Instance.SetActiveLockOverlay(true);
    }
    
    private IEnumerator Claiming(GameObject gift)
    {
        Vector3 firstPos = gift.transform.localPosition;
        // Subtracting distance over the full time ends the glide at (0,-126,0). At 0.35 s of 0.7 s
        // the gift sits at firstPos - distance/2. The loop exits once elapsed time reaches 0.7, so
        // the last position set can fall just short of the target.
        Vector3 distance = firstPos - new Vector3(0, -126, 0);
        Animator giftAnimator = gift.GetComponent<Animator>();
        foreach (GameObject go in Gifts) {
            if (gift != go) {
                go.SetActive(false);
            }
            
        }
        
        giftAnimator.SetTrigger("StartClaim");
        float transitionTime = 0.7f;
        float elapsedTime = 0;
        while (elapsedTime < transitionTime)
        {
            gift.transform.localPosition = firstPos - distance * (elapsedTime / transitionTime);
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        
        giftAnimator.SetTrigger("Claim");
        yield return new WaitForSeconds(0.4f);
        // The window closes before the reward is claimed and shown. The lock overlay set on click
        // is released only here, at the end of the coroutine.
        Close();
        Reward reward = DailyGiftManager.Instance.ClaimReward();
        UIBigReward.Instance.ShowReward(reward.Amount,reward.TypeOfGift);
        GUIManager.Instance.SetActiveLockOverlay(false);
    }

    private void Init()
    {
        mIsInit = true;
        foreach (GameObject gift in Gifts) {
            mFirstGiftsPosition.Add(gift.transform.localPosition);
        }
    }
}

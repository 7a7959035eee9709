/*
 * Fills a grid with one pooled item per bonus word each time the window is enabled, then widens
 * the grid's content rect to fit. Awake must run first, since it adds the Pool component to the
 * content parent and caches the grid and rect that OnEnable uses. Existing items are refilled in
 * order, missing ones come from the pool, and surplus ones are handed back to it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GUIBonusWindow : UIWindow
{
    public UIBonusWord BonusWordPref;
    public Transform ContentParent;

    private Pool mPool;
    private List<UIBonusWord> mAvailableBonus = new List<UIBonusWord>();
    private RectTransform mParrentRect;
    private GridLayoutGroup mGrid;

    private void OnEnable()
    {
        var data = GamePlayManager.Instance.AvailableBonusWords;
        var arrayCount = data.Count >= mAvailableBonus.Count ? data.Count : mAvailableBonus.Count;
    
        for (int index = 0; index < arrayCount; index++)
        {
            if (mAvailableBonus.Count > index)
            {
                if(data.Count > index)
                {
                    mAvailableBonus[index].SetData(data[index]);
                }
                else
                {
                    mAvailableBonus[index].DontShow(mPool);
                }
            }
            else
            {
                var bonusWord = mPool.New().GetComponent<UIBonusWord>();
                mAvailableBonus.Add(bonusWord);
                bonusWord.SetData(data[index]);
            }
        }
        // Released items leave the list, so the pool alone hands them out again.
        if (mAvailableBonus.Count > data.Count)
            mAvailableBonus.RemoveRange(data.Count, mAvailableBonus.Count - data.Count);

        // Width is one column per four words, rounded up, times the cell width; for 9 words, 1 + 8
        // / 4 = 3 columns. With no words, (0 - 1) / 4 is 0 under integer division, so one column
        // remains.
        mParrentRect.sizeDelta = new Vector2((1 + (data.Count - 1) / 4) * mGrid.cellSize.x, mParrentRect.sizeDelta.y);
    }

    private void Awake()
    {
        mPool = ContentParent.gameObject.AddComponent<Pool>();
        mPool.SetData(BonusWordPref.gameObject);
        mGrid = ContentParent.gameObject.GetComponent<GridLayoutGroup>();
        mParrentRect = ContentParent.gameObject.GetComponent<RectTransform>();
    }
}

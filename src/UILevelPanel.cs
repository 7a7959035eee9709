/*
 * Fills the level grid for a stage. SetStageData shows one UILevelButton per level, hides the
 * rest, and resizes Frame to fit the visible rows. Opening does nothing and Closing deactivates
 * the panel at once.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UILevelPanel : UIPanel
{
    public GridLayoutGroup LevelLayout;
    public RectTransform Frame;
    public Text Title;
    public Image TitleLable;

    private Stage mStage;
    private bool mIsInit;
    private UILevelButton[] mUILevelButtons;

    protected override IEnumerator Closing()
    {
        gameObject.SetActive(false);
        yield break;
    }

    protected override IEnumerator Opening()
    {
        yield break;
    }

    public void SetStageData(Stage stage)
    {
        // Buttons are collected once, on the first call, including inactive ones.
        if (!mIsInit)
        {
            Init();
        }
        mStage = stage;
        Title.text = stage.Name;
            TitleLable.color = stage.StageThem.ThemeColor;
        for (int i = 0; i < mUILevelButtons.Length; i++)
        {
            if (stage.Levels.Count > i)
            {
                mUILevelButtons[i].Show(stage.Levels[i]);

            }
            else
                mUILevelButtons[i].DontShow();

        }

        // Counts the active buttons after the loop; buttons with no level were hidden above.
        int count = mUILevelButtons.Where(x => x.gameObject.activeSelf).ToList().Count;
        // Rows of five, rounded up: 12 buttons give 12 % 5 = 2, so 1 + 2 = 3 rows, while 10 give
        // 2. The height is rows times cell height plus vertical spacing.
        int verticalFrameCount = (count % 5 > 0 ? 1 : 0) + count / 5;
        Frame.sizeDelta = new Vector2(Frame.sizeDelta.x, verticalFrameCount * (LevelLayout.cellSize.y + LevelLayout.spacing.y));


    }

    void Init()
    {
        mIsInit = true;
        mUILevelButtons = GetComponentsInChildren<UILevelButton>(true);
    }
}

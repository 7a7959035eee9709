using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stage button in the stage's theme colour; an open stage opens its level panel.
/// </summary>
public class UIStageButton : MonoBehaviour
{
    public Text Name;
    public Text Number;
    public Image FillImage;
    public GameObject LockLayout;

    private Stage mStage;

    public void Show(Stage stage)
    {
        mStage = stage;
        gameObject.SetActive(true);
        Name.text = stage.Name;
        Number.text = stage.TotalNumber.ToString();
        FillImage.color = stage.StageThem.ThemeColor;
        LockLayout.SetActive(stage.IsLocked);
    }

    public void Stage_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        // A locked stage only shows an alert.
        if (mStage.IsLocked)
        {
            UIAlertManager.Show("این بخش هنوز باز نشده است");
            return;
        }
        GUIManager.Instance.OpenLevelPanel(mStage);
    }
}

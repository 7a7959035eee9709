/*
 * Overlay that copies a target cell's position and size and takes the button color; a click
 * applies the bullseye perk to that cell and closes the window that placed it, so SetData must run
 * before OnClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIBullseyeButton : MonoBehaviour
{
    public Image Frame;
    private UILetterCell mCell;
    private GUIBullsEyeWindow mWindow;

    public void SetData(UILetterCell Cell, GUIBullsEyeWindow window)
    {
        Frame.color = GUIManager.Instance.ButtonColor;
        mWindow = window;
        mCell = Cell;
        gameObject.SetActive(true);
        transform.position = Cell.transform.position;
        gameObject.GetComponent<RectTransform>().sizeDelta = Cell.GetComponent<RectTransform>().sizeDelta;
    }

    public void OnClick()
    {
        PerkManager.Instance.ActiveBullseye(mCell);
        mWindow.Close();
    }

    public void DontShow()
    {
        gameObject.SetActive(false);
    }
}

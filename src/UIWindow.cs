using UnityEngine;

/// <summary>
/// Popup window: opening plays the window sound.
/// </summary>
public class UIWindow : MonoBehaviour
{
    public void Open()
    {
        gameObject.SetActive(true);
        SoundManager.Instance.PlayWindow();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}

/*
 * Stretches and rotates a UI bar so that it starts at one letter and reaches the other.
 */
using UnityEngine;

public class TutorialLine : MonoBehaviour
{
    public void Draw(GUILetter first, GUILetter second)
    {
        var rectTransform = GetComponent<RectTransform>();
        transform.position = first.transform.position;

        var offset = second.transform.position - transform.position;

        // Dividing by the GUI manager's x scale turns the world distance into the bar's local
        // width. The height stays fixed at 15.
        rectTransform.sizeDelta = new Vector2(offset.magnitude / GUIManager.Instance.transform.localScale.x, 15);

        // For example, an offset of (1, 1) gives a rotation of 45 degrees about z.
        var angle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
        rectTransform.rotation = Quaternion.Euler(0, 0, angle);
    }
}

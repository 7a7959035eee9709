using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of the wheel, pooled by GUILetterManager. It runs from its start letter to the pointer
/// while Moving and to its end letter once fixed.
/// </summary>
public class DrawingLine : MonoBehaviour
{
	private GUILetter mStart;
	private DrawLineState mState;

	public void Draw(GUILetter letter, Color color)
	{
		mStart = letter;
		GetComponent<Image>().color = color;
		gameObject.SetActive(true);
		ChangeState(DrawLineState.Moving);
	}

	public void FixIt(GUILetter letter)
	{
		mState = DrawLineState.Fix;
		Stretch(letter.transform.position);
	}

	public void ChangeState(DrawLineState state)
	{
		mState = state;
		switch (state)
		{
			case DrawLineState.Moving:
				Stretch(Input.mousePosition);
				break;
			case DrawLineState.Deleted:
				gameObject.SetActive(false);
				GUILetterManager.Instance.BackToLinePool(this);
				break;
		}
	}

	private void Update()
	{
		if (mState == DrawLineState.Moving)
			Stretch(Input.mousePosition);
	}

	private void Stretch(Vector3 end)
	{
		var rectTransform = GetComponent<RectTransform>();
		transform.position = mStart.transform.position;
		var dif = end - transform.position;
		rectTransform.sizeDelta = new Vector2(dif.magnitude / transform.lossyScale.x, rectTransform.sizeDelta.y);
		rectTransform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg);
	}
}

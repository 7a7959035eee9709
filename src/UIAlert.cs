using System.Collections;
using UnityEngine;

public class UIAlert : MonoBehaviour
{

	public UnityEngine.UI.Text AlertText;

	/// <summary>
	/// Reactivates the pooled object before starting the coroutine, because a coroutine can't start
	/// on an inactive object.
	/// </summary>
	public void Show(string Dialog)
	{
		gameObject.SetActive(true);
		AlertText.text = Dialog;
		StartCoroutine(Showing());
	}

	/// <summary>
	/// Waits two real-time seconds, unaffected by timeScale, then hides the alert and hands it back
	/// to UIAlertManager's pool.
	/// </summary>
	IEnumerator Showing()
	{
		yield return new WaitForSecondsRealtime(2f);
		gameObject.SetActive(false);
		UIAlertManager.JobsDone(this);
	}
}

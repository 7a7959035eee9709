/*
 * A pooled list entry that shows one bonus word. DontShow hides it and returns it to the pool it
 * is given.
 */
using UnityEngine;

public class UIBonusWord : MonoBehaviour
{

	public UnityEngine.UI.Text WordText;

	public void SetData(string word)
	{
		gameObject.SetActive(true);
		WordText.text = word;
	}

	public void DontShow(Pool pool)
	{
		gameObject.SetActive(false);
		pool.BackToPool(gameObject);
	}
}

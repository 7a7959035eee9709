/*
 * Static entry point that shows alerts taken from a pool of AlertPrefab copies. The pool is
 * created in Start, so Show works only after Start has run; each alert returns itself through
 * JobsDone.
 */
using UnityEngine;

public class UIAlertManager : MonoBehaviour
{

	public UIAlert AlertPrefab;

	static Pool mPool;

	public static void Show(string FaDialog)
	{
		var alert = mPool.New().GetComponent<UIAlert>();
		alert.Show(FaDialog);
	}

	public static void JobsDone(UIAlert alert)
	{
		mPool.BackToPool(alert.gameObject);
	}

	void Start()
	{
		mPool = gameObject.AddComponent<Pool>();
		mPool.SetData(AlertPrefab.gameObject);
	}
}

/*
 * Owns a Pool of UIHype copies built from HypePrefab in Awake. Show takes one from the pool and
 * starts it, and the UIHype returns itself through BackToPool when done.
 */
using UnityEngine;

public class UIHypeManager : MonoBehaviour
{
    private static UIHypeManager mInstance;
    public UIHype HypePrefab;
    private Pool mPool;
    public static UIHypeManager Instance => mInstance;
    void Awake()
    {
        mInstance = this;
        // The pool is added to this GameObject and set up in Awake, so it is ready before any Show
        // call.
        mPool = gameObject.AddComponent<Pool>();
        mPool.SetData(HypePrefab.gameObject);
    }

    public void Show() {
        NewHype().Show();
    }

    public UIHype NewHype()
    {
        return mPool.New().GetComponent<UIHype>();
    }

    public void BackToPool(UIHype hype) {
        mPool.BackToPool(hype.gameObject);
    }
}

/*
 * Reuses GameObjects of one prefab: New pops the most recently returned object or, when none is
 * waiting, instantiates the prefab under this object, so SetData must run before that first
 * instantiation.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pool : MonoBehaviour {

    Stack<GameObject> mPoolObjects = new Stack<GameObject>();
    GameObject mPrefab;
    public GameObject New()
    {
        if(mPoolObjects.Count > 0)
        {
            return mPoolObjects.Pop();
        }
        else
        {
            return Instantiate(mPrefab, transform);
        }
    }

    public void BackToPool(GameObject obj)
    {
        mPoolObjects.Push(obj);
    }

    public void SetData(GameObject prefab)
    {
        mPrefab = prefab;
    }

}

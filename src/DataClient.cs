/*
 * Base for components that DataStore loads and saves; subclasses implement load and Save, which
 * are reached through the public LoadData and SaveData.
 */
using System;
using UnityEngine;

[Serializable]
public class OnAction : UnityEngine.Events.UnityEvent { }

public abstract class DataClient : MonoBehaviour
{
    protected abstract bool load();
    protected abstract void Save();

    public bool LoadData()
    {
        return load();
    }

    public void SaveData()
    {
        Save();
    }
}

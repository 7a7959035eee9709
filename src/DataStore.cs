/*
 * Persists values in PlayerPrefs and drives loading and saving of the DataClient components listed
 * on it. The static Save and Load pick a PlayerPrefs getter or setter by the runtime type of the
 * value or default, and the collection overloads repeat that for each entry. On Start every client
 * loads and then LoadFinishedAction fires. After that, Update saves all clients and flushes
 * PlayerPrefs each time the accumulated time passes SaveAfterTime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataStore : MonoBehaviour
{
    public OnAction LoadFinishedAction;
    public DataClient[] DataClients;
    public float SaveAfterTime;
    private bool mIsloaded;
    private float mTime;
    public static DataStore Instance { get { return mInstance; } }
    private static DataStore mInstance;
    private void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// Handles int, float, bool, enum and string values; any other type matches no branch, so
    /// nothing is written or logged. A null value throws on GetType, and the exception is logged.
    /// </summary>
    public static void Save(string name, object value)
    {
        try
        {            
            if (value.GetType() == typeof(int))
            {
                PlayerPrefs.SetInt(name, (int)value);
            }
            else if (value.GetType() == typeof(float))
            {
                PlayerPrefs.SetFloat(name, (float)value);
            }
            else if (value.GetType() == typeof(Boolean))
            {
                // Bools are stored as the ints 1 and 0, which Load turns back into a bool.
                PlayerPrefs.SetInt(name, (Boolean)value ? 1 : 0);
            }
            else if (value.GetType().IsEnum)
            {
                PlayerPrefs.SetInt(name, (int)value);
            }
            else if (value.GetType() == typeof(string))
            {
                PlayerPrefs.SetString(name, (string)value);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("(" + name + " Type Is Not Acceptable Error IS:" + e + ")");
        }
    }

    public static void Save(Dictionary<string, object> keyValues)
    {
        foreach (var keyValue in keyValues)
        {
            Save(keyValue.Key, keyValue.Value);
        }
    }

    public static void Save(Dictionary<string, int> keyValues)
    {
        foreach (var keyValue in keyValues)
        {
            Save(keyValue.Key, keyValue.Value);
        }
    }

    public static void Save(Dictionary<string, float> keyValues)
    {
        foreach (var keyValue in keyValues)
        {
            Save(keyValue.Key,keyValue.Value);
        }
    }

    public static void Save(Dictionary<string, bool> keyValues)
    {
        foreach (var keyValue in keyValues)
        {
          Save(keyValue.Key, keyValue.Value);
        }
    }

    /// <summary>
    /// Element i is stored under name plus i, so "Tag" with three values writes Tag0, Tag1 and
    /// Tag2; the count itself is not stored.
    /// </summary>
    public static void Save(string name, object[] values)
    {
        for (var i = 0; i < values.Length; i++)
        {
            Save(name + i, values[i]);
        }
    }

    public static void Save(string name, List<object> values)
    {
        for (var i = 0; i < values.Count; i++)
        {
            Save(name + i, values[i]);
        }
    }

    /// <summary>
    /// Returns the stored value, or defaultValue when the key is absent, with the type chosen by
    /// defaultValue; an unsupported type or a failure returns null.
    /// </summary>
    public static object Load(string name, object defaultValue)
    {
        try
        {
            if (defaultValue.GetType() == typeof(int))
            {
                return PlayerPrefs.GetInt(name, (int)defaultValue);
            }
            else if (defaultValue.GetType() == typeof(float))
            {
                return PlayerPrefs.GetFloat(name, (float)defaultValue);
            }
            else if (defaultValue.GetType() == typeof(Boolean))
            {
                // Any stored int other than 1 reads as false.
                return PlayerPrefs.GetInt(name, ((bool)defaultValue) ? 1 : 0) == 1;
            }
            else if (defaultValue.GetType().IsEnum)
            {
                // An enum default comes back as a boxed int, not as the enum type.
                return PlayerPrefs.GetInt(name, (int)defaultValue);
            }
            else if (defaultValue.GetType() == typeof(string))
            {
                return PlayerPrefs.GetString(name, (string)defaultValue);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("(" + name + " Type Is Not Acceptable Error IS:" + e + ")");
        }
        return null;
    }

    /// <summary>
    /// Keys and defaults come from defaultValues, and the result is a new dictionary holding the
    /// loaded values.
    /// </summary>
    public static Dictionary<string, object> Load(Dictionary<string, object> defaultValues)
    {
        var values = new Dictionary<string, object>();

        foreach (var keyValue in defaultValues)
        {
            values.Add(keyValue.Key, Load(keyValue.Key, keyValue.Value));
        }
        return values;
    }

    public static Dictionary<string, int> Load(Dictionary<string, int> defaultValues)
    {
        var values = new Dictionary<string, int>();

        foreach (var keyValue in defaultValues)
        {
            values.Add(keyValue.Key, (int)Load(keyValue.Key, keyValue.Value));
        }        
        return values;
    }

    public static Dictionary<string, float> Load(Dictionary<string, float> defaultValues)
    {
        var values = new Dictionary<string, float>();

        foreach (var keyValue in defaultValues)
        {
            values.Add(keyValue.Key, (float)Load(keyValue.Key, keyValue.Value));
        }        
        return values;
    }

    public static Dictionary<string, bool> Load(Dictionary<string, bool> defaultValues)
    {
        var values = new Dictionary<string, bool>();

        foreach (var keyValue in defaultValues)
        {
            values.Add(keyValue.Key, (bool)Load(keyValue.Key, keyValue.Value));
        }        
        return values;
    }

    /// <summary>
    /// Reads as many entries as defaultValue has, starting from name0, mirroring the array Save.
    /// </summary>
    public static object[] Load(string name, object[] defaultValue)
    {
        var list = new List<object>();

        for (var i = 0; i < defaultValue.Length; i++)
        {
            list.Add(Load(name + i, defaultValue[i]));
        }
        return list.ToArray();
    }

    public static List<object> Load(string name, List<object> defaultValue)
    {
        var list = new List<object>();

        for (var i = 0; i < defaultValue.Count; i++)
        {
            list.Add(Load(name + i, defaultValue[i]));
        }
        return list;
    }

    // Use this for initialization
    private void Start()
    {
        LoadDatas();
    }

    // Update is called once per frame
    private void Update()
    {
        // Autosave waits for LoadDatas, so clients are not saved before their data has been read.
        if (!mIsloaded)
        {
            return;
        }

        mTime += Time.deltaTime;

        // With SaveAfterTime 30, mTime passes 30 about once every 30 seconds, which triggers a
        // save and resets mTime to 0.
        if (mTime > SaveAfterTime)
        {
            SaveDatas();
            mTime = 0;
        }
    }

    public void LoadDatas()
    {
        // Clients load in array order; null entries are skipped and each LoadData result is
        // ignored.
        foreach (var component in DataClients)
        {
            if (component != null)
            {
                component.LoadData();
            }
        }
        // Fires after every client has loaded, before autosave is enabled.
        LoadFinishedAction.Invoke();
        mIsloaded = true;
    }

    public void SaveDatas()
    {
        foreach (var component in DataClients)
        {
            if (component != null)
            {
                component.SaveData();
            }
        }
        // Writes PlayerPrefs to disk once, after all clients have set their keys.
        PlayerPrefs.Save();
    }
}

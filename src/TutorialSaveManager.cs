/*
 * Keeps a finished flag for each tutorial, all starting false. The flags are persisted through the
 * DataClient load and Save hooks as one DataStore entry per tutorial, keyed by the tutorial's enum
 * name.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialSaveManager : DataClient
{
    static TutorialSaveManager mInstance;

    Dictionary<Tutorials, bool> mTutoriaData;

    public static TutorialSaveManager Instance { get { return mInstance; } }

    public TutorialSaveManager()
    {
        mTutoriaData = new Dictionary<Tutorials, bool>()
        {
            { Tutorials.AmalTut , false},
            { Tutorials.ElmTut , false},
            { Tutorials.BonusWordsTut , false},
            { Tutorials.HintTut , false},
            { Tutorials.BullsEyeTut , false},
            { Tutorials.FireWorkTut , false}
        };
    }

    private void Awake()
    {
        mInstance = this;
    }

    public void ChangeTutorialState(Tutorials tutorial, bool isFinished)
    {
        Debug.Log($"{tutorial}_{isFinished}");
        // The indexer setter adds the key or overwrites it, so this accepts any tutorial value.
        mTutoriaData[tutorial] = isFinished;
    }

    public bool GetTutorialData(Tutorials tutorial)
    {
        // The indexer getter throws KeyNotFoundException for a tutorial that isn't in the
        // dictionary.
        return mTutoriaData[tutorial];
    }

    protected override bool load()
    {
        for (int i = 0; i < mTutoriaData.Count; i++)
        {
            // Indices 0 to Count-1 are cast to enum values, so the stored flags are read back only
            // for tutorials with those numeric values. A missing entry loads as false, and the
            // keys are the same names that Save writes.
            mTutoriaData[(Tutorials)i] = (bool)DataStore.Load($"{(Tutorials)i}", false);
        }

        return true;
    }

    protected override void Save()
    {
        foreach (var tut in mTutoriaData)
        {
            DataStore.Save($"{tut.Key}", tut.Value);
        }
    }
}

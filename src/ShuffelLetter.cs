/*
 * Tracks one letter in a shuffle: its local position at creation and its target.
 */
using UnityEngine;

[System.Serializable]
public class ShuffelLetter
{
    public GUILetter Letter;
    public Vector3 LastPos;
    public Vector3 TargetPos;

    /// <summary>
    /// Uses Unity's approximate Vector3 equality.
    /// </summary>
    public bool IsNotMoving => TargetPos - LastPos == Vector3.zero;
    public ShuffelLetter(GUILetter gUILetter, Vector3 target)
    {
        TargetPos = target;
        Letter = gUILetter;
        LastPos = gUILetter.transform.localPosition;
    }
}

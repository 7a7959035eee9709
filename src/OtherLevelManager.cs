/*
 * Holds a serialized list of levels and has no behavior of its own.
 */
using System.Collections.Generic;
using UnityEngine;



public class OtherLevelManager : MonoBehaviour
{
    public List<CrossLevel> CrossLevels = new List<CrossLevel>();
}

/*
 * Serializable quality levels High, Medium and low take values 0, 1 and 2, so High is the default.
 */
using System;

[Serializable]
public enum GraphicQuality
{
     High, Medium, low
}

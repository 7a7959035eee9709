/*
 * Serializable store list valued 0 to 6. Myket is 2 here but 0 in MarketType, so the two enums do
 * not convert into each other by value.
 */
using System;

[Serializable]
public enum Markets
{
    CafeBazaar,
    GooglePlay,
    Myket,
    IranApps,
    Charkhooneh,
    SibApp,
    AppStore
}

/*
 * Game-wide enums for AI states, AdMob banner sizes, reward kinds and scenes. Scene names are also
 * used as load strings.
 */
using System;


[System.Serializable]
public enum AIStates
{
    SEARCHING,
    CHASING,
    ATTACKING
}

public enum AdMobBannerSize
{
    Banner,
    MediumRectangle,
    IABBanner,
    Leaderboard,
    SmartBanner
}

public enum RewardTypes
{
    Coins,
    Other
}

public enum Scenes
{
    SplashScreen,
    MainMenu,
    LevelSelection,
    PlayerSelection,
    GamePlay
}

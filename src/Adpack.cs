// The game's ad ids. These are placeholders: put the game's own Unity Ads game id and AdMob ids here.
public static class Adpack
{
    public static string Unity_ID = "UNITY_GAME_ID";
    public static string AD_MOB_ID = "ADMOB_BANNER_ID";
    public static string AD_MOB_INTERSTITIAL_ID = "ADMOB_INTERSTITIAL_ID";
}

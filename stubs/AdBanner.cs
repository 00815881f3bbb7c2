/*
 * Stand-in for the banner ad plug-in, not the ad service: it shows nothing and keeps only whether
 * the banner is up, logging each change with Debug.Log.
 */
using UnityEngine;

public static class AdBanner
{
    public static bool visible = true;

    public static void Hide()
    {
        visible = false;
        Debug.Log("Banner: hidden");
    }
}

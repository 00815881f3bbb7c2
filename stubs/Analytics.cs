/*
 * Stand-in for the analytics plug-in, not the service: it opens no connection, keeps the session
 * flag and every event it is given, and logs each with Debug.Log.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Analytics
{
    public static bool sessionOpen = false;
    public static List<string> events = new List<string>();

    public static void OpenSession()
    {
        sessionOpen = true;
        Debug.Log("Analytics: session opened");
    }

    // An event with its attributes, as "name" or "name key=value".
    public static void TagEvent(string strEvent)
    {
        events.Add(strEvent);
        Debug.Log("Analytics: " + strEvent);
    }
}

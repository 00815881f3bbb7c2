/*
 * The game's bridge to its platform plug-ins: analytics, leaderboards and the banner ad. Found or
 * created on first access, like GameManager; the platform comes from the engine's compile symbols.
 */
using UnityEngine;

public enum PLATFORM
{
	ANDROID,
	IPHONE,
	EDITOR
}

public class PlatformManager : MonoBehaviour
{
	private static PlatformManager s_Instance = null;
	public static PlatformManager instance
	{
		get
		{
			if (s_Instance == null)
				s_Instance = FindObjectOfType(typeof(PlatformManager)) as PlatformManager;

			if (s_Instance == null)
				s_Instance = new GameObject("PlatformManager").AddComponent(typeof(PlatformManager)) as PlatformManager;

			return s_Instance;
		}
	}

#if UNITY_ANDROID
	public PLATFORM APPLICATION_PLATFORM = PLATFORM.ANDROID;
#elif UNITY_IPHONE
	public PLATFORM APPLICATION_PLATFORM = PLATFORM.IPHONE;
#else
	public PLATFORM APPLICATION_PLATFORM = PLATFORM.EDITOR;
#endif

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	public void SetPlugIn()
	{
		Analytics.OpenSession();
	}

	public void LocalyticsEvent(string strEvent)
	{
		Analytics.TagEvent(strEvent);
	}

	public void LocalyticsEvent(string strEvent, string strKey, string strValue)
	{
		Analytics.TagEvent(strEvent + " " + strKey + "=" + strValue);
	}

	public void LogLevelEvent()
	{
		LocalyticsEvent("LevelEvent", "level", GameManager.instance.Level.ToString());
	}

	public void SubmitTotalKill()
	{
		Social.ReportScore(GameManager.instance.TotalKill, "TOTALKILL", null);
	}

	public void SubmitTotalHeadShot()
	{
		Social.ReportScore(GameManager.instance.TotalHeadShot, "TOTALHEADSHOT", null);
	}

	public void SubmitTotalLevel()
	{
		Social.ReportScore(GameManager.instance.Level, "LEVEL", null);
	}

	public void CloseBanner()
	{
		AdBanner.Hide();
	}
}

/*
 * One achievement from Achievement.xml: reached when the player's total of its type comes to
 * iCount; whether it is done is kept in storage per id.
 */
public enum AchivementType
{
	KILL,
	HEADSHOT,
	MISSION
}

public class AchievementData
{
	public AchivementType eType;
	public int iId;
	public string strTitle;
	public int iCount;
	public int iRewardCoin;
	public int iRewardCash;

	public bool Success
	{
		get { return 0 != GameManager.instance.LoadEncrypteInt("ACHIEVEMENT" + iId, 0); }
		set { GameManager.instance.SaveEncrypteInt("ACHIEVEMENT" + iId, value ? 1 : 0); }
	}

	public bool CanSuccess()
	{
		int iTotal = GameManager.instance.TotalKill;
		if (AchivementType.HEADSHOT == eType)
			iTotal = GameManager.instance.TotalHeadShot;
		if (AchivementType.MISSION == eType)
			iTotal = GameManager.instance.TotalMissions;

		return iCount <= iTotal && !Success;
	}
}

/*
 * One Daily set from Mission.xml, and its tasks; whether a task is done is kept in storage per id.
 */
public enum TaskType
{
	KILL,
	HEADSHOT,
	MISSION,
	FREEGP
}

public class DailyTaskData
{
	public TaskData[] arrTask = new TaskData[3];
}

public class TaskData
{
	public TaskType eType;
	public int iId;
	public string strTitle;
	public int iCount;
	public int iRewardCoin;
	public int iRewardCash;

	public bool Success
	{
		get { return 0 != GameManager.instance.LoadEncrypteInt("TASKSUCCESS" + iId, 0); }
		set { GameManager.instance.SaveEncrypteInt("TASKSUCCESS" + iId, value ? 1 : 0); }
	}
}

/*
 * One player level from Level.xml, and one stage from StageLevel.xml.
 */
public class LevelData
{
	public int iId;
	public string strName;
	public int iScore;
	// Level-up bonus: cash, then coin.
	public int[] arrLvUpBonus = new int[2];
	public System.Collections.ArrayList arrMap = new System.Collections.ArrayList();
	public int iItemKill;
}

public class StageData
{
	public int iLevel;
	public int iId;
	public int iMap;
	public int iPos;
	public int iColor;
	public int iBattle;
}

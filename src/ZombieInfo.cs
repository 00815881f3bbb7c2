/*
 * One zombie from Zombie.xml: its stats, reward and animation names.
 */
public enum ZOMBIETYPE
{
	NORMAL,
	RUNNER,
	BOSS
}

public class ZombieInfo
{
	/// <summary>
	/// The key GameManager.GetZombieData looks up; an id missing from Zombie.xml gives null there,
	/// as the tests expect for 9.
	/// </summary>
	public int id;
	public ZOMBIETYPE eType;
	public string strSelect;
	public int SelectMaterial;
	public int RewardCoin;
	public float Speed;
	public float Energy;
	public float Attack;
	public float AttackTime;
	public float AttackAniTime;
	public string strAniDefault;
	public string strAnihit;
	public string strAnihit1;
	public string strAniStandUp;
	public string strAniAttack;
	/// <summary>
	/// Name of the move clip; the runner's is "run" in the test data.
	/// </summary>
	public string strAniMove;
	public string strAniHeadShotDie;
	public string strAniDie;
}

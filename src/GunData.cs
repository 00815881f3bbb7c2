/*
 * One gun from Gun.xml, with the player's state for it: whether it is bought, its upgrade level
 * and its bullets, each kept in storage per gun id.
 */
using UnityEngine;

public enum GUNTYPE
{
	HANDGUN,
	RIFLE,
	SHOTGUN
}

public class GunData
{
	public int iId;
	public string strName;
	public string strViewName;
	public GUNTYPE eType;
	public int PurchaseGp;
	public int PurchaseCash;
	public int PurchaseBullet;
	public int RefairGp;
	public int iLockLv;
	public int MaxLv;
	public Vector3 vUiScale;
	public Vector3 vUiPos;
	public int Catridge;
	public float AddOverHeat;
	public float[] arrSpeed;
	public float[] arrDamage;
	public float ReloadTime;
	public float[] arrCritical;
	public int[] arrLevelGp;

	// Taken from arrSpeed, arrDamage and arrCritical at Level by SetLevel.
	public float Speed;
	public float Damage;
	public float Critical;

	public int TotalBullet;
	private int m_iLevel;

	public bool Purchase
	{
		get { return 0 != GameManager.instance.LoadEncrypteInt("GUNPURCHASE" + iId, 0); }
		set { GameManager.instance.SaveEncrypteInt("GUNPURCHASE" + iId, value ? 1 : 0); }
	}

	// Upgrade level, written to storage at once, as GameManager's ArmorLevel is.
	public int Level
	{
		get { return m_iLevel; }
		set { m_iLevel = value; GameManager.instance.SaveEncrypteInt("GUNLEVEL" + iId, value); }
	}

	public void LoadLevel()
	{
		m_iLevel = GameManager.instance.LoadEncrypteInt("GUNLEVEL" + iId, 0);
		TotalBullet = GameManager.instance.LoadEncrypteInt("GUNBULLET" + iId, 0);
	}

	public void SaveTotalBullet()
	{
		GameManager.instance.SaveEncrypteInt("GUNBULLET" + iId, TotalBullet);
	}

	public void SetLevel()
	{
		Speed = arrSpeed[m_iLevel];
		Damage = arrDamage[m_iLevel];
		Critical = arrCritical[m_iLevel];
	}
}

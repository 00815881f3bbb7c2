/*
 * Acts as the game's single persistent manager. On first access it is found or created, it
 * survives scene loads, and its Awake reads bundled XML tables into lists of level, zombie, gun,
 * achievement, daily-task and stage records. It then pulls saved progress out of
 * EncryptedPlayerPrefs into EncryptInt fields. Most counters live in memory until SaveGameData
 * writes them back, and both scene-switch methods call it first; completion, flags and armor level
 * instead read and write storage on every access. Lookups scan the lists linearly, and life
 * refills and daily-task rotation compare stored timestamps with DateTime.Now.
 */
using UnityEngine;
using System.Collections;

using System;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Set once the getter has created a GameManager itself. After that the getter never creates
	/// another, so a later call that finds no object returns null.
	/// </summary>
	public static bool CREATEGAMEMANAGER = false;
	
	private static GameManager s_Instance = null;
	/// <summary>
	/// Resolves the singleton lazily: first a scene search, then at most one automatic creation.
	/// AddComponent runs Awake immediately, before s_Instance is assigned, so any calls to instance
	/// made during that Awake resolve through FindObjectOfType instead.
	/// </summary>
	public static GameManager instance
	{
		get
		{
			// 인스턴스가 없는경우에 접근하려 하면 인스턴스를 할당해준다.
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(GameManager)) as GameManager;
            }		
			
			// 인스턴스가 필요한데 없다고 아우성(-_-);
			if(CREATEGAMEMANAGER == false && s_Instance == null)
			{
                GameObject go = new GameObject("GameManager");
                s_Instance = go.AddComponent(typeof(GameManager)) as GameManager;
				Debug.Log("Could not locate an GameMananger object. \n GameManager was Generated Automaticly.");

                CREATEGAMEMANAGER = true;
			}
			
			return s_Instance;
		}
	}
	/// <summary>
	/// Loading order matters. Level data must exist before LoadGameData, whose SetCanIngameItem
	/// looks up the current level's kill count. Guns must be loaded before LoadGameData restores
	/// each gun. CreateGame must write its defaults before LoadGameData reads them. Tasks must be
	/// parsed before LoadDailyTask indexes into them.
	/// </summary>
	void Awake()
	{
        // Keeps this manager and its loaded tables alive across scene loads, so everything loaded
        // here happens once per run.
        DontDestroyOnLoad(this);  
        
        LoadLevelScript();
        CreateGame();         
        LoadZombieScript();
        LoadGunScript();
        LoadAchievementScript();
        LoadTaskScript();
        LoadGameData();
        LoadDailyTask();
        LoadMissionScript();        

        // Every run starts from stage 0, whatever stage was selected before.
        m_iStage = 0;

        PlatformManager.instance.SetPlugIn();

        // 로그 체크 
        PlatformManager.instance.LocalyticsEvent("Init");

        // These level and mission events are logged only while the tutorial flag is unset.
        if (!CompletTutorial)
        {
			PlatformManager.instance.LogLevelEvent();
            PlatformManager.instance.LocalyticsEvent("LEVEL", "level", Level.ToString());
            PlatformManager.instance.LocalyticsEvent("TOTALMISSION", "mission", instance.TotalMissions.ToString());
        }
        PlatformManager.instance.LocalyticsEvent("PLAYCOUNT", "count", PlayCount.ToString());
    }
    
	
	/// <summary>
	/// Name of the last scene requested through NextScene or NextAsyncScene; empty until the first
	/// switch.
	/// </summary>
	private string m_strScene = string.Empty;

	public enum SETMODE
	{
		QUIT,
		ADDPLAYER,
		ARMOR,
		LOBBY,
		IAP,
		MISSION,
		ADDZOMBIE,		
		ADDRELOAD,
		ADDDARMAGE,
		ADDCRITICAL,		
		ADDOVERHEAT,		
		ADDSPECIAL,
		ADDGUN,
		UPGRADE
	};
	
	public SETMODE Mode;
	
	#region Gun
	/// <summary>
	/// Gun records in file order, parsed by LoadGunScript; GetGunAllData hands out this same list.
	/// </summary>
	private System.Collections.ArrayList	m_arrGun = new System.Collections.ArrayList();
	
	private float				m_fSensitivity;		//총 감도 
	private float				m_fSteamPack;
	
	private int					m_iMap = 0;									
	private int					m_iStage = 0;									
    private int					m_iSelectLevel = 1;
    private int					m_iColor = 0;
    private int                 m_iSelectSpecialLevel = -1;
    private int                 m_iSelectInfinityLevel = -1;
	
	private System.Collections.ArrayList		m_arrZombie = new System.Collections.ArrayList();	// 난이도 별로 나오는 좀비
	private System.Collections.ArrayList		m_arrLevel  = new System.Collections.ArrayList();	// 레벨
	private System.Collections.ArrayList		m_arrArmor = new System.Collections.ArrayList();	// 아머 //현재는 사용 안함
	private System.Collections.ArrayList 		m_arrAchievement = new System.Collections.ArrayList();	//도전과제 
	private System.Collections.ArrayList 		m_arrTask = new System.Collections.ArrayList(); // 일일과제 
	
	/// <summary>
	/// Exposed through OnItems as the same list object, so callers fill and clear it directly.
	/// </summary>
	private System.Collections.ArrayList 		m_arrOnItem = new System.Collections.ArrayList(); // 온에어 아이템 체크
	
	// 캠페인 
	private System.Collections.ArrayList 		m_arrMissionData = new System.Collections.ArrayList();
	/// <summary>
	/// Together with m_arrMissionData, which holds every StageData from StageLevel for all levels
	/// at once; ArrLevelMission filters that list per level.
	/// </summary>
	private System.Collections.ArrayList 		m_arrSpecialMissionData = new System.Collections.ArrayList();
    
    private System.Collections.ArrayList        m_arrMapObject = new System.Collections.ArrayList();

    public RESULTDATA           ResultData = new RESULTDATA();
	
	/// <summary>
	/// Counters kept in EncryptInt and reached through encValue; they reach storage only when
	/// SaveGameData runs.
	/// </summary>
	private EncryptInt			m_eCash			= new EncryptInt();
	private EncryptInt			m_eCoin			= new EncryptInt();
	private EncryptInt			m_eLife			= new EncryptInt();
	private EncryptInt			m_eExp			= new EncryptInt();

	private EncryptInt			m_eArmor	    = new EncryptInt();
	private EncryptInt			m_eLevel        = new EncryptInt();
    
    private EncryptInt			m_eItemBomb          = new EncryptInt();
    private EncryptInt			m_eItemLife          = new EncryptInt();
    private EncryptInt			m_eItemInfinity      = new EncryptInt();

    private EncryptInt          m_eItemPowerUp       = new EncryptInt();
    private EncryptInt          m_eItemSpeedUp       = new EncryptInt();
    private EncryptInt          m_eItemDoubleCash    = new EncryptInt();
    private EncryptInt          m_eItemDoubleExp     = new EncryptInt();
	
	private EncryptInt			m_eTotalKill		 = new EncryptInt();
	private EncryptInt			m_eTotalHeadShot     = new EncryptInt();
	private EncryptInt			m_eTotalMissions     = new EncryptInt();

    /// <summary>
    /// Moment when lives are next refilled. It is restored from LIFETIME in LoadGameData and
    /// written back in SaveGameData.
    /// </summary>
    private DateTime            m_tLifeTime = new DateTime();
	
    public int CompleteLevel
    {
        // Highest unlocked level, read and written straight through storage with no cached copy.
        // The default is 1, and values below 1 are stored as 1.
        get { return LoadEncrypteInt("COMPLETESET", 1); }
        set
        {
            if (1 > value)
                value = 1;

            SaveEncrypteInt("COMPLETESET", value);
        }
    }

    public int CompleteStage
    {
        get
        {
            // Count of stages cleared in the current CompleteLevel, stored directly. Negatives are
            // stored as 0, and CheckNextLevel resets it to 0 when the level advances.
            return LoadEncrypteInt("COMPLETESTAGE", 0);

        }
        set
        {
            if (0 > value)
                value = 0;

            SaveEncrypteInt("COMPLETESTAGE", value);
        }
    }

    public int CompleteSpecialLevel
    {
        get
        {
            // Derived rather than stored: 1 once CompleteLevel reaches 2, otherwise 0.
            if (2 <= CompleteLevel)
                return 1;
            else
                return 0;
        }
    }

    public int CompleteInfinityLevel
    {
        get
        {
           
            return 0;
        }
    }

    public int SelectLevel
    {
        get { return m_iSelectLevel; }
        set { m_iSelectLevel = value; }
    }

    public int SelectSpecialLevel
    {
        get { return m_iSelectSpecialLevel; }
        set { m_iSelectSpecialLevel = value; }
    }

    public int SelectInfinityLevel
    {
        get { return m_iSelectInfinityLevel; }
        set { m_iSelectInfinityLevel = value; }
    }

    public int Map
	{
		get { return m_iMap; }
		set	{ m_iMap = value; }
	}
	public int Stage
	{
		get { return m_iStage; }
		set	{ m_iStage = value; }
	}
	public int Color
	{
        get { return m_iColor; }
        set { m_iColor = value; }
    }

    /// <summary>
    /// Advances the unlocked level only when three things hold: the player is on the highest
    /// unlocked level, has cleared at least as many stages as StageLevel lists for it, and the cap
    /// of 20 isn't reached. Example: CompleteLevel 3, SelectLevel 3, level 3 has 4 stages and
    /// CompleteStage is 4; CompleteLevel becomes 4, CompleteStage 0, and true is returned. A level
    /// with no stage entries gives Count 0, so its stage test always passes.
    /// </summary>
    public bool CheckNextLevel()
    {
        if (CompleteLevel == SelectLevel 
            && CompleteStage >= ArrLevelMission(SelectLevel).Count
            && 20 > CompleteLevel)
        {
                CompleteLevel++;
                CompleteStage = 0;
                return true;
        }

        return false;
    }
    
	
	
    // 스테이지 밖에서 하고 
    private void LoadMissionScript()
	{
		// Cleared first so that a second call rebuilds the list instead of appending duplicates.
		m_arrMissionData.Clear();
		// Resources.Load returns null when the asset is missing, and reading text on the next line
		// would then throw.
		TextAsset textAsset = (TextAsset)Resources.Load("Scripts/StageLevel");
		string strScript = textAsset.text;
		TinyXmlReader xml = new TinyXmlReader(strScript);
		
		while(xml.Read())
		{
			// Start
			if(xml.tagName == "Stage" && xml.isOpeningTag)
			{
				StageData stageData = new StageData();
				// Each recognised tag inside a Stage element fills one field. A tag that never
				// appears leaves that field as StageData created it, and non-numeric content makes
				// Convert.ToInt32 throw.
				while(xml.Read("Stage"))
				{
					if(xml.tagName == "Level" && xml.isOpeningTag)
						stageData.iLevel = Convert.ToInt32(xml.content);
					if(xml.tagName == "id" && xml.isOpeningTag)
						stageData.iId = Convert.ToInt32(xml.content);
									
					if(xml.tagName == "Map" && xml.isOpeningTag)
						stageData.iMap = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "Pos" && xml.isOpeningTag)
						stageData.iPos = Convert.ToInt32(xml.content);	
					
					if(xml.tagName == "Color" && xml.isOpeningTag)
						stageData.iColor = Convert.ToInt32(xml.content);	

					
					if(xml.tagName == "Battle" && xml.isOpeningTag)
						stageData.iBattle = Convert.ToInt32(xml.content);
					
					
				}
				
				// Records are appended in file order, and ArrLevelMission keeps that order.
				m_arrMissionData.Add(stageData);	
			}
		}
	}
	
	public bool OnFirstPurchaseEvent = false;
	public bool OnSaleEvent = false;
	public bool OnDailyEvent;

    public int FailedCount;
	
	#endregion Script
	
	public float Sensitivity
	{
		get { return m_fSensitivity; }
		// Clamped to 1..10 on every write: 0.5 becomes 1 and 12 becomes 10. LoadGameData reads
		// SENSITIVITY from plain PlayerPrefs with 5.5 as the default.
		set
		{
			m_fSensitivity = value;
			
			if( m_fSensitivity <= 1.0f )
				m_fSensitivity = 1.0f;
			
			if( m_fSensitivity >= 10.0f )
				m_fSensitivity = 10.0f;
			
		}
	}
	
    /// <summary>
    /// Held as a float in memory, but SaveGameData stores it cast to int, so 2.7 is saved as 2.
    /// </summary>
    public float SteamPack
    {
        get { return m_fSteamPack; }
        set { m_fSteamPack = value; }
    }

    /// <summary>
    /// Seeds storage for a new player. While the tutorial flag is unset, every PlayerPrefs key is
    /// deleted, including PLAYCOUNT, and the starting cash, money, one bomb and one life item are
    /// written. So until the tutorial is completed, each launch restarts from these values.
    /// </summary>
    private void CreateGame()
    {
        if (!CompletTutorial)
        {
			PlayerPrefs.DeleteAll ();

            SaveEncrypteInt("CASH", 2);
            SaveEncrypteInt("MONEY", 10000);
            SaveEncrypteInt("ITEMBOMB", 1);
            SaveEncrypteInt("ITEMLIFE", 1);
        }

        string[] strName = {"CASH", "MONEY", "STEAMPACK", "POWERUP", "SPEEDUP", "DOUBLECASH", "DOUBLEEXP",
                            "TOTALKILL", "TOTALHEADSHOT", "TOTALMISSION",
                            "ARMORLEVEL", "ARMORENERGY"
                           };
        
        // Any of these keys still missing is written as 0, so later loads find an explicit stored
        // value.
        foreach (string strKey in strName)
		{
            if (!PlayerPrefs.HasKey(strKey))
            {
                // save를 다시 해줘야하는부분 
                SaveEncrypteInt(strKey, 0);
            }
        }

        // Lives start full at 5 when no LIFE key exists.
        if (!PlayerPrefs.HasKey("LIFE"))
        {
            SaveEncrypteInt("LIFE", 5);
        }

        if (!PlayerPrefs.HasKey("LEVEL"))
        {
            // Sets only the in-memory level, which floors at 1, and submits it through
            // PlatformManager. The LEVEL key itself is first written by SaveGameData.
            Level = LoadEncrypteInt("LEVEL", 1);
        }

        // PlayCount reads and writes storage directly, so this adds one per launch. After the
        // reset above, the count becomes 1.
        PlayCount++;

        // Reading OptionSound sets AudioListener.volume to 1 when the saved option is on and to 0
        // when it is off.
        bool b = OptionSound;

    }

    /// <summary>
    /// Copies saved values into the EncryptInt-backed properties, which is why CreateGame must run
    /// first. Each assignment goes through its setter, so Cash and Life are clamped here and Level
    /// submits to PlatformManager.
    /// </summary>
    private void LoadGameData()
    {
        Cash        = LoadEncrypteInt("CASH", 0);
        Coin        = LoadEncrypteInt("MONEY", 0);
        Life        = LoadEncrypteInt("LIFE", 0);
        SteamPack   = LoadEncrypteInt("STEAMPACK", 0);

        ItemBomb        = LoadEncrypteInt("ITEMBOMB", 0);
        ItemLife        = LoadEncrypteInt("ITEMLIFE", 0);

        Exp         = LoadEncrypteInt("EXP", 0);
        Level       = LoadEncrypteInt("LEVEL", 1);
        ArmorLevel = LoadEncrypteInt("ARMORLEVEL", 0);
        Armor       = LoadEncrypteInt("ARMORENERGY", 0);

        ItemPowerUp = LoadEncrypteInt("POWERUP", 0);
        ItemSpeedUp = LoadEncrypteInt("SPEEDUP", 0);
        ItemDoubleCash = LoadEncrypteInt("DOUBLECASH", 0);
        ItemDoubleExp = LoadEncrypteInt("DOUBLEEXP", 0);

        TotalKill       = LoadEncrypteInt("TOTALKILL", 0);
        TotalHeadShot   = LoadEncrypteInt("TOTALHEADSHOT", 0);
        TotalMissions   = LoadEncrypteInt("TOTALMISSION", 0);

        Sensitivity = PlayerPrefs.GetFloat("SENSITIVITY", 5.5f);

        // The life timer is stored as a DateTime.ToBinary value written as text. It is rebuilt
        // with Convert.ToInt64 and DateTime.FromBinary, and text that isn't a number throws here.
        long lTime = Convert.ToInt64(SaveLifeTime);

        m_tLifeTime = DateTime.FromBinary(lTime);

		foreach (GunData gun in m_arrGun)
		{
            gun.LoadLevel();
		}

        // Needs m_arrLevel already loaded, since it looks up the current level's ItemKill.
        SetCanIngameItem();

        // The selected level starts at the highest unlocked one but never above 10, so
        // CompleteLevel 14 gives SelectLevel 10.
        SelectLevel = CompleteLevel;
        if (11 <= SelectLevel)
            SelectLevel = 10;
    }

    /// <summary>
    /// Writes the in-memory counters back to storage; NextScene and NextAsyncScene call it before
    /// every scene change. Properties that already write through storage, such as PlayCount,
    /// ArmorLevel or the Can flags, need no entry here.
    /// </summary>
    public void SaveGameData()
    {
        SaveEncrypteInt("CASH", Cash);
        SaveEncrypteInt("MONEY", Coin);
        SaveEncrypteInt("LIFE", Life);
        SaveEncrypteInt("STEAMPACK", (int)SteamPack);

        SaveEncrypteInt("ITEMBOMB", ItemBomb);
        SaveEncrypteInt("ITEMLIFE", ItemLife);
		
        SaveEncrypteInt("EXP", Exp);
        SaveEncrypteInt("LEVEL", Level);
        SaveEncrypteInt("ARMORENERGY", Armor);

        SaveEncrypteInt("POWERUP", ItemPowerUp);
        SaveEncrypteInt("SPEEDUP", ItemSpeedUp);
        SaveEncrypteInt("DOUBLECASH", ItemDoubleCash);
        SaveEncrypteInt("DOUBLEEXP", ItemDoubleExp);
		
        SaveEncrypteInt("TOTALKILL", TotalKill);
        SaveEncrypteInt("TOTALHEADSHOT", TotalHeadShot);
        SaveEncrypteInt("TOTALMISSION", TotalMissions);

        SaveLifeTime = m_tLifeTime.ToBinary().ToString();
        
		PlayerPrefs.SetFloat("SENSITIVITY", Sensitivity);

		foreach (GunData gun in m_arrGun)
		{
            // Each gun persists its own bullet count through SaveTotalBullet.
            gun.SaveTotalBullet();
		}
    }

    public System.Collections.ArrayList ArrLevelMission(int iLevel)
    {
        // Builds a new list on every call with the stages whose iLevel matches, in file order. An
        // unknown level gives an empty list.
        System.Collections.ArrayList arr = new System.Collections.ArrayList();

        for (int i = 0; i < m_arrMissionData.Count; i++)
        {
            StageData data = m_arrMissionData[i] as StageData;

            if (data.iLevel == iLevel)
                arr.Add(data);
            

        }

        return arr;
    }

    // 현재 플레이시 스텟 기본 체크 
    public int PlayCount
    {
        // Read from and written to storage on every access, default 0.
        get { return LoadEncrypteInt("PLAYCOUNT", 0); }
        set { SaveEncrypteInt("PLAYCOUNT", value); }
    }

    public bool CompletTutorial
    {
        get 
        { 
            // Kept in plain PlayerPrefs, not the encrypted store; any non-zero stored value reads
            // as true.
            int i = PlayerPrefs.GetInt("COMPLETETUTORIAL", 0);
            if (0 == i) return false;
            else return true;
        }
        set
        {
            if (!value)
            {
                PlayerPrefs.SetInt("COMPLETETUTORIAL", 0);
            }
            else
            {
                PlayerPrefs.SetInt("COMPLETETUTORIAL", 1);
            }
        }
    }
    
    public bool CanBonusItem
    {
        get
        {
            // Whether a bonus item may drop. SetCanIngameItem turns it back on once TotalKill
            // reaches CanItemKill.
            int i = LoadEncrypteInt("CANITEM", 0);
            if (0 == i) return false;
            else return true;
        }
        set
        {
            if (!value)
            {
                SaveEncrypteInt("CANITEM", 0);
            }
            else
            {
                SaveEncrypteInt("CANITEM", 1);
            }
        }
    }

    public int CanItemKill
    {
        // Kill total at which the next bonus item becomes available again.
        get { return LoadEncrypteInt("CANITEMKILL", 0); }
        set { SaveEncrypteInt("CANITEMKILL", value); }
    }

    public bool CanBomb
    {
        get
        {
            int i = LoadEncrypteInt("CANBOMB", 0);
            if (0 == i) return false;
            else return true;
        }
        set
        {
            if (!value)
            {
                SaveEncrypteInt("CANBOMB", 0);
            }
            else
            {
                SaveEncrypteInt("CANBOMB", 1);
            }
        }
    }

    public int CanBombKill
    {
        get { return LoadEncrypteInt("CANBOMBKILL", 0); }
        set { SaveEncrypteInt("CANBOMBKILL", value); }
    }

    /// <summary>
    /// Re-arms each drop once the kill total reaches its threshold. It then sets the next threshold
    /// from the current level's iItemKill times a random factor, truncated to int. Example:
    /// iItemKill 50 and TotalKill 200 with a factor of 1.8 give a bonus-item threshold of 290; for
    /// the bomb, a factor of 0.5 gives 225. A flag that is still on leaves its threshold unchanged.
    /// </summary>
    public void SetCanIngameItem()
    {
        if (!CanBonusItem && CanItemKill <= TotalKill)
        {
            CanBonusItem = true;

            LevelData curData = GetLevelData(Level);

            float fKill = curData.iItemKill;
            // Bonus items wait between one and three times the level's kill count.
            fKill *= UnityEngine.Random.Range(1.0f, 3.0f);

            CanItemKill = TotalKill + (int)fKill;
        }

        if (!CanBomb && CanBombKill <= TotalKill)
        {
            CanBomb = true;

            LevelData curData = GetLevelData(Level);

            float fKill = curData.iItemKill;
            // Bombs use a wider range that can be shorter, 0.3 to 2 times the kill count.
            fKill *= UnityEngine.Random.Range(0.3f, 2.0f);

            CanBombKill = TotalKill + (int)fKill;
        }


    }

    public int Cash
    {
        get { return m_eCash.encValue; }
        // Never goes below zero, so a write of -5 stores 0. Coin, by contrast, accepts negatives.
        set { if (0 > value) value = 0; m_eCash.encValue = value; }
    }
    public int Coin
    {
        get { return m_eCoin.encValue; }
        set { m_eCoin.encValue = value; }
    }

    public int TotalKill
    {
        get { return m_eTotalKill.encValue; }
        set { m_eTotalKill.encValue = value; }
    }

    public int TotalHeadShot
    {
        get { return m_eTotalHeadShot.encValue; }
        set { m_eTotalHeadShot.encValue = value; }
    }

    public int TotalMissions
    {
        get { return m_eTotalMissions.encValue; }
        set { m_eTotalMissions.encValue = value; }
    }

    public bool OptionSound
    {
        get
        {
            // Defaults to on. The getter also sets AudioListener.volume to 1 or 0, so merely
            // reading it applies the setting. The setter mutes or unmutes at once.
            if (1 == PlayerPrefs.GetInt("OPTIONSOUND", 1))
            {
                AudioListener.volume = 1;
                return true;
            }

            AudioListener.volume = 0;
            return false;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("OPTIONSOUND", 1);
                AudioListener.volume = 1;
            }
            else
            {
                PlayerPrefs.SetInt("OPTIONSOUND", 0);
                AudioListener.volume = 0;
            }
        }
    }

    public bool OptionVibration
    {
        get
        {
            // Defaults to on when never set; stored as 1 or 0 in plain PlayerPrefs, as is
            // OptionNotification below.
            if (1 == PlayerPrefs.GetInt("OPTIONVIBRATION", 1))
                return true;

            return false;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("OPTIONVIBRATION", 1);
            }
            else
            {
                PlayerPrefs.SetInt("OPTIONVIBRATION", 0);
            }
        }
    }

    public bool OptionNotification
    {
        get
        {
            if (1 == PlayerPrefs.GetInt("OPTIONNOTIFICATION", 1))
                return true;

            return false;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("OPTIONNOTIFICATION", 1);
            }
            else
            {
                PlayerPrefs.SetInt("OPTIONNOTIFICATION", 0);
            }
        }
    }

    #region 온에어 아이템 
    public System.Collections.ArrayList OnItems
    {
        get { return m_arrOnItem; }
    }

    public int ItemSlot
    {
        // Read straight from storage each time; the default is 1.
        get { return LoadEncrypteInt("ITEMSLOT", 1); }
        set { SaveEncrypteInt("ITEMSLOT", value); }        
    }

    public int ItemPowerUp
    {
        get { return m_eItemPowerUp.encValue; }
        set { m_eItemPowerUp.encValue = value; }
    }
    public int ItemSpeedUp
    {
        get { return m_eItemSpeedUp.encValue; }
        set { m_eItemSpeedUp.encValue = value; }
    }
    public int ItemDoubleCash
    {
        get { return m_eItemDoubleCash.encValue; }
        set { m_eItemDoubleCash.encValue = value; }
    }
    public int ItemDoubleExp
    {
        get 
			{ 
			return m_eItemDoubleExp.encValue; }
		
        set { m_eItemDoubleExp.encValue = value; }
    }

    public int ItemBomb
    {
        get { return m_eItemBomb.encValue; }
        set { m_eItemBomb.encValue = value; }
    }
    public int ItemLife
    {
        get { return m_eItemLife.encValue; }
        set { m_eItemLife.encValue = value; }
    }

    public bool ItemReloadFree
    {
        get
        {
            // Flags like this one are stored as 0 or 1 and read directly on every access, so they
            // persist without SaveGameData.
            int i = LoadEncrypteInt("RELOADFREE", 0);
            if (0 == i) return false;
            else return true;
        }
        set
        {
            if (!value)
            {
                SaveEncrypteInt("RELOADFREE", 0);
            }
            else
            {
                SaveEncrypteInt("RELOADFREE", 1);
            }
        }
    }
    public bool ItemIronBullet
    {
        get
        {
            int i = LoadEncrypteInt("IRONBULLET", 0);
            if (0 == i) return false;
            else return true;
        }
        set
        {
            if (!value)
            {
                SaveEncrypteInt("IRONBULLET", 0);
            }
            else
            {
                SaveEncrypteInt("IRONBULLET", 1);
            }
        }
    }
    public bool ItemInfinityBullet
    {
        get
        {
            int i = LoadEncrypteInt("INFINITYBULLET", 0);
            if (0 == i) return false;
            else return true;
        }
        set
        {
            if (!value)
            {
                SaveEncrypteInt("INFINITYBULLET", 0);
            }
            else
            {
                SaveEncrypteInt("INFINITYBULLET", 1);
            }
        }
    }
    
    #endregion

    #region 일일보상

    // 하루 기본 
    public int DailyBonusCount
    {
        // Never below 1: a write of 0 stores 1, and the default is 1.
        get { return LoadEncrypteInt("DAILYBONUSCOUNT", 1); }
        set
        {
            if (1 > value)
                value = 1;

            SaveEncrypteInt("DAILYBONUSCOUNT", value); 
        }
    }
    // 하루에 진행된 날 
    public int DailyBonusTodayCount
    {
        // Stored directly on every write; the default is 0.
        get { return LoadEncrypteInt("DAILYBONUSTODAYCOUNT", 0); }
        set { SaveEncrypteInt("DAILYBONUSTODAYCOUNT", value); }
    }

    // 저장된 마지막 날 
    public string DailyBonusLastDay
    {
        get 
        {

            // Stored as DateTime.ToBinary text. On first read, a value ten days before now is
            // seeded, so a fresh install reports a day well in the past.
            if (!PlayerPrefs.HasKey("DAILYBONUSLASTDAY"))
            {
                string str = DateTime.Now.AddDays(-10).ToBinary().ToString();
                PlayerPrefs.SetString("DAILYBONUSLASTDAY", str);
            }

            
            return PlayerPrefs.GetString("DAILYBONUSLASTDAY"); 
            
        }
        set { PlayerPrefs.SetString("DAILYBONUSLASTDAY", value); }
    }

    #endregion

    #region 무기 
    public System.Collections.ArrayList CollectGun
    {
        get
        {
            // Builds a fresh list of only the purchased guns on each access.
            System.Collections.ArrayList arrCollection = new System.Collections.ArrayList();

            foreach (GunData gun in m_arrGun)
            {
                if (gun.Purchase)
                {
                    arrCollection.Add(gun);
                }
            }

            return arrCollection;
        }
    }

    public int[] SelectGun
    {
        // Equipped gun ids per slot, read from and written to GUNSLOT on every access. 0 marks an
        // empty slot, as UnEquip and CanGunChange treat it.
        get { return PlayerPrefsX.GetIntArray("GUNSLOT", 0, 2); }
        set { PlayerPrefsX.SetIntArray("GUNSLOT", value); }
    }

    public bool CanGunSlotChange(int iSlot)
    {
        return false;
    }


    public bool CanGunChange()
    {
		// True only when at least two slots exist and every slot holds an id above 0; a single
		// empty slot makes it false.
		int[] iSlot = SelectGun;
		if( 2 > iSlot.Length )
			return false;
		
		for( int i=0; i<iSlot.Length; i++ )
		{
			if( 0 >= iSlot[i] )
				return false;
		}
        
		return true;
    }

    public bool IsEquip(int iNum)
    {
        // True if any slot holds this id.
        int[] iSlot = SelectGun;
        foreach (int iGun in iSlot)
        {
            if (iGun == iNum)
                return true;
        }

        return false;
    }

    public void UnEquip( int iNum )
    {
        // Clears every slot that holds this id, then writes the whole array back, because
        // SelectGun returns an array read from storage rather than live slots.
        int[] iSlot = SelectGun;
        for( int i=0; i<iSlot.Length; i++ )
        {
            if( iSlot[i] == iNum )
            {
                iSlot[i] = 0;
            }
        }

        SelectGun = iSlot;
    }

    void LoadGunScript()
	{
		// Appends to m_arrGun without clearing it, so each call adds every gun again; Awake calls
		// it once.
		TextAsset textAsset = (TextAsset)Resources.Load("Scripts/Gun");
		string strScript = textAsset.text;
		TinyXmlReader xml = new TinyXmlReader( strScript );
		char[]	cSplit = {','};
		
		
		while(xml.Read())
		{
			// Start
			if(xml.tagName == "Gun" && xml.isOpeningTag)
			{
				GunData gunData = new GunData();
				while(xml.Read("Gun"))
				{
					if(xml.tagName == "id" && xml.isOpeningTag)
						gunData.iId = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "name" && xml.isOpeningTag)
						gunData.strName = xml.content;
					
					if(xml.tagName == "viewname" && xml.isOpeningTag)
						gunData.strViewName = xml.content;
					
					if(xml.tagName == "Type" && xml.isOpeningTag)
					{
						// The integer Type is cast to GUNTYPE without a range check, so an
						// unlisted number still casts.
						gunData.eType = (GUNTYPE)Convert.ToInt32(xml.content);
					}
					
					if(xml.tagName == "PurchaseGp" && xml.isOpeningTag)
						gunData.PurchaseGp = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "PurchaseCash" && xml.isOpeningTag)
						gunData.PurchaseCash = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "PurchaseBullet" && xml.isOpeningTag)
						gunData.PurchaseBullet = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "RefairGp" && xml.isOpeningTag)
						gunData.RefairGp = Convert.ToInt32(xml.content);
					
					
					if(xml.tagName == "LockLv" && xml.isOpeningTag)
						gunData.iLockLv = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "MaxLevel" && xml.isOpeningTag)
						gunData.MaxLv = Convert.ToInt32(xml.content);
					
					
					
					
					if(xml.tagName == "ViewScale" && xml.isOpeningTag)
					{
						// ViewScale and ViewPos each hold three comma-separated floats in x,y,z
						// order; fewer than three parts throws IndexOutOfRangeException.
						string[] strScale = xml.content.Split(cSplit);
						gunData.vUiScale.x = float.Parse(strScale[0]);
						gunData.vUiScale.y = float.Parse(strScale[1]);
						gunData.vUiScale.z = float.Parse(strScale[2]);
					}
					
					if(xml.tagName == "ViewPos" && xml.isOpeningTag)
					{
						string[] strPos = xml.content.Split(cSplit);
						gunData.vUiPos.x = float.Parse(strPos[0]);
						gunData.vUiPos.y = float.Parse(strPos[1]);
						gunData.vUiPos.z = float.Parse(strPos[2]);
					}
					
					if(xml.tagName == "Bullet" && xml.isOpeningTag)
						gunData.Catridge = Convert.ToInt32(xml.content);
					
					
					if(xml.tagName == "AddOverHeat" && xml.isOpeningTag)
						gunData.AddOverHeat = (float)Convert.ToDouble(xml.content);
					
					if(xml.tagName == "Speed" && xml.isOpeningTag)
					{
						// Speed, Damage and Critical are comma-separated lists of any length; each
						// array is sized by the number of values, so "1,1.2,1.5" yields three
						// entries.
						string[] strSpeed = xml.content.Split(cSplit);
						gunData.arrSpeed = new float[strSpeed.Length];
						
						for( int i=0; i<strSpeed.Length; i++ )
						{
							gunData.arrSpeed[i] = float.Parse(strSpeed[i]);
						}
					}
					
					if(xml.tagName == "Damage" && xml.isOpeningTag)
					{
						string[] strDamage = xml.content.Split(cSplit);
						gunData.arrDamage = new float[strDamage.Length];
						
						for( int i=0; i<strDamage.Length; i++ )
						{
							gunData.arrDamage[i] = float.Parse(strDamage[i]);
						}
					}
					
					if(xml.tagName == "Reload" && xml.isOpeningTag)
						gunData.ReloadTime = (float)Convert.ToDouble(xml.content);
					
					if(xml.tagName == "Critical" && xml.isOpeningTag)
					{
						string[] strCritical = xml.content.Split(cSplit);
						gunData.arrCritical = new float[strCritical.Length];
						
						for( int i=0; i<strCritical.Length; i++ )
						{
							gunData.arrCritical[i] = float.Parse(strCritical[i]);
						}
					}
					
					if(xml.tagName == "LevelGp" && xml.isOpeningTag)
					{
						// LevelGp values go through int.Parse, so a decimal value there throws.
						string[] strLevel = xml.content.Split(cSplit);
						gunData.arrLevelGp = new int[strLevel.Length];
						
						for( int i=0; i<strLevel.Length; i++ )
						{
							gunData.arrLevelGp[i] = int.Parse(strLevel[i]);
						}
					}
				}
				
				m_arrGun.Add(gunData);
			}
		}
	}
	
	public GunData GetGunLevelData( int iLv )
	{
		// Returns the first gun whose iLockLv equals the given level, or null; if several guns
		// share a level, only the first in file order is found.
		foreach( GunData gun in m_arrGun )
		{
			if( gun.iLockLv == iLv )
				return gun;
		}
		
		return null;
	}
	
	public GunData GetGunData( int iGun )
	{
		// Linear search by iId; returns null when no gun matches, so callers must check.
		foreach( GunData gun in m_arrGun )
		{
			if( gun.iId == iGun )
				return gun;
		}
		return null;
	}

	public System.Collections.ArrayList GetGunAllData()
	{
		// Returns the live list itself, so changes made by the caller affect the manager.
		return m_arrGun;
	}

	
	public void SetGun()
	{
		// Tells every gun to apply its level through SetLevel.
		foreach (GunData gun in m_arrGun)
		{
			gun.SetLevel();
		}
	}

	#endregion

	void LoadZombieScript()
	{
		// Parses Zombie records in file order; like the gun loader, it appends without clearing.
		TextAsset textAsset = (TextAsset)Resources.Load("Scripts/Zombie");
		string strScript = textAsset.text;
		TinyXmlReader xml = new TinyXmlReader( strScript );
		
		while(xml.Read())
		{
			// Start
			if(xml.tagName == "Zombie" && xml.isOpeningTag)
			{
				ZombieInfo zombie = new ZombieInfo();
				while(xml.Read("Zombie"))
				{
					if(xml.tagName == "id" && xml.isOpeningTag)
						zombie.id = Convert.ToInt32(xml.content);
					
					if( xml.tagName == "Type" && xml.isOpeningTag )
					{
						// Type is read as an integer and cast to ZOMBIETYPE without a range check.
						zombie.eType = (ZOMBIETYPE)Convert.ToInt32(xml.content);
					}
					
					if(xml.tagName == "Select" && xml.isOpeningTag)
						zombie.strSelect = xml.content;
					
					if(xml.tagName == "SelectMaterial" && xml.isOpeningTag)
						zombie.SelectMaterial = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "Coin" && xml.isOpeningTag)
						zombie.RewardCoin = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "Speed" && xml.isOpeningTag)
						zombie.Speed = (float)Convert.ToDouble(xml.content);
					
					if (xml.tagName == "Energy" && xml.isOpeningTag)
                        zombie.Energy = (float)Convert.ToDouble(xml.content);
					
					if(xml.tagName == "Attack" && xml.isOpeningTag)
                        zombie.Attack = (float)Convert.ToDouble(xml.content);
					
					if(xml.tagName == "AttackTime" && xml.isOpeningTag)
                        zombie.AttackTime = (float)Convert.ToDouble(xml.content);
					
					if(xml.tagName == "AttackAniTime" && xml.isOpeningTag)
                        zombie.AttackAniTime = (float)Convert.ToDouble(xml.content);
					
					if(xml.tagName == "AniDefault" && xml.isOpeningTag)
						zombie.strAniDefault = xml.content;
					
					if(xml.tagName == "Anihit" && xml.isOpeningTag)
						zombie.strAnihit = xml.content;
					
					if(xml.tagName == "Anihit1" && xml.isOpeningTag)
						zombie.strAnihit1 = xml.content;
					
					if(xml.tagName == "Anihit1" && xml.isOpeningTag)
						zombie.strAnihit1 = xml.content;
					
					if(xml.tagName == "AniStand" && xml.isOpeningTag)
						zombie.strAniStandUp = xml.content;
					
					if(xml.tagName == "AniAttack" && xml.isOpeningTag)
						zombie.strAniAttack = xml.content;
					
					if(xml.tagName == "AniMove" && xml.isOpeningTag)
						zombie.strAniMove = xml.content;
					
					if(xml.tagName == "AniHeadShotDie" && xml.isOpeningTag)
						zombie.strAniHeadShotDie = xml.content;
					
					if(xml.tagName == "AniDie" && xml.isOpeningTag)
						zombie.strAniDie = xml.content;
					
				}
				
				m_arrZombie.Add(zombie);
			}
		}
	}
	
	public ZombieInfo GetZombieData( int iId )
	{
		// Returns null when no zombie has this id.
		foreach( ZombieInfo zombie in m_arrZombie )
		{
			if( zombie.id == iId )
				return zombie;
		}
		
		return null;
	}

	public int Level
	{
		// Reads never return below 1, even if the stored value is 0.
		get { int i = m_eLevel.encValue;
			if( 1 > i) i = 1;
			return i; }
        // Every write submits the level through PlatformManager, including the loads in CreateGame
        // and LoadGameData.
        set { m_eLevel.encValue = value; PlatformManager.instance.SubmitTotalLevel(); }
	}
	public int Exp
	{
		get { return m_eExp.encValue; }
		set { m_eExp.encValue = value; }
	}

    public LevelData CurLevelData
    {
        get
        {
            // Indexes m_arrLevel by position rather than by iId, with Level 1 at index 0. A level
            // past the end gets the last entry, so with 30 entries Level 35 maps to index 29. An
            // empty list throws.
            int i = Level - 1;

            // 최고 레벨일떄는 마지막 스탯을 
            if (m_arrLevel.Count <= i)
            {
                i = m_arrLevel.Count - 1;
            }

            return m_arrLevel[i] as LevelData;
        }
    }

	public LevelData GetLevelData(int iLv)
	{
		// Looks up by iId instead of position. Values of 0 or less are treated as 1, and an id
		// that isn't found falls back to the last loaded entry.
		if (0 >= iLv)
			iLv = 1;

		foreach (LevelData attr in m_arrLevel)
		{
			if (attr.iId == iLv)
				return attr;
		}

        int iMax = m_arrLevel.Count - 1;
        return m_arrLevel[iMax] as LevelData;
	}

	void LoadLevelScript()
	{
		// Parses Level records. LvUpBonus values are written into arrLvUpBonus by index, so the
		// data must not list more values than that array holds; Map values are appended to arrMap
		// instead.
		TextAsset textAsset = (TextAsset)Resources.Load("Scripts/Level");
		string strScript = textAsset.text;
		TinyXmlReader xml = new TinyXmlReader( strScript );
		char[]	cSplit = {','};
		
		while(xml.Read())
		{
			// Start
			if(xml.tagName == "Level" && xml.isOpeningTag)
			{
				LevelData levelData = new LevelData();
				while(xml.Read("Level"))
				{
					if(xml.tagName == "Id" && xml.isOpeningTag)
						levelData.iId = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "Name" && xml.isOpeningTag)
						levelData.strName = xml.content;
					
					if(xml.tagName == "Score" && xml.isOpeningTag)
						levelData.iScore = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "LvUpBonus" && xml.isOpeningTag)
					{
						string[] strBonus = xml.content.Split(cSplit);
						
						for( int i=0; i<strBonus.Length; i++ )
						{
							levelData.arrLvUpBonus[i] = int.Parse(strBonus[i]);
						}
					}
					if(xml.tagName == "Map" && xml.isOpeningTag)
					{
						string[] strMap = xml.content.Split(cSplit);
						
						for( int i=0; i<strMap.Length; i++ )
						{
							levelData.arrMap.Add( int.Parse(strMap[i]) );
						}
					}
					
					if(xml.tagName == "ItemKill" && xml.isOpeningTag)
                        levelData.iItemKill = Convert.ToInt32(xml.content);
					
				}
				
				m_arrLevel.Add(levelData);
			}
		}
	}
	
	
	
	#region 반다지 
	public int Armor
	{
		// Current armor energy, held in memory and loaded from ARMORENERGY.
		get { return m_eArmor.encValue; }
		set { m_eArmor.encValue = value; }
	}

    public int ArmorLevel
    {
        // Stored directly with default 0, and drives the three derived values below.
        get { return LoadEncrypteInt("ARMORLEVEL", 0); }
		set { SaveEncrypteInt("ARMORLEVEL", value); }   
    }
    public int ArmorMaxEnergy
    {
        get
        {
            // At ArmorLevel 3: maximum energy is 50 + 30 = 80, the upgrade cost is 1 + 3 = 4 cash,
            // and the repair cost is 2000 + 600 = 2600 coin.
            return 50 + (ArmorLevel * 10);
        }
    }
    public int ArmorUpgradeCash
    {
        get
        {
            return 1 + (ArmorLevel);
        }
    }
    public int ArmorRepairCoin
    {
        get
        {
            return 2000 + (ArmorLevel * 200);
        }
    }

    public bool CanRefairArmor()
    {
		// False once energy is at or above the maximum, so full armor can't be repaired.
		if (instance.Armor >= ArmorMaxEnergy)
        {
            return false;
        }
        return true;
    }

    #endregion

    #region Life
    
    public int Life
    {
        get { return m_eLife.encValue; }
		set 
		{
			// Clamped to 0..5: a write of 7 stores 5, and -1 stores 0.
			if (0 > value) 
				value = 0;
			
			if (5 < value) 
				value = 5;
			
			m_eLife.encValue = value; 
		}
    }

    private string SaveLifeTime
    {
        get
        {
            // Holds the DateTime.ToBinary text for the next refill. When no LIFETIME key exists,
            // twenty minutes from now is seeded first.
            if ( !PlayerPrefs.HasKey("LIFETIME"))
            {
              string str = DateTime.Now.AddMinutes(20).ToBinary().ToString();
              SaveLifeTime = str;
            }
            
			return EncryptedPlayerPrefs.GetString("LIFETIME", "0");

        }
        set {
			EncryptedPlayerPrefs.SetString("LIFETIME", value);
        }
    }

	public string ViewLifeTime
	{
		get
		{
			// Has side effects. When the refill moment has passed, it moves the timer twenty
			// minutes ahead and sets Life to 5, so displaying the timer is what refills lives. It
			// returns "MAX" at five lives and otherwise the remaining time, for example "07:05"
			// with 7 minutes 5 seconds left.
			TimeSpan tRemainTime = m_tLifeTime - DateTime.Now;
			
			if( 0 >= tRemainTime.TotalMinutes )
			{
				m_tLifeTime = DateTime.Now.AddMinutes(20);
				Life = 5;
			}
			
			if( 5 == Life )
			{
				return "MAX";
			}
			
			// Uses the Minutes and Seconds components, not the totals, so any whole hours in the
			// span are not shown.
			return string.Format("{0:00}:{1:00}",tRemainTime.Minutes, tRemainTime.Seconds);
		}
	}

    public DateTime LifeTime
    {
        // Write-only setter that lets callers restart the refill timer, which SaveGameData then
        // persists.
        set { m_tLifeTime = value; }
    }
    #endregion

    #region Achievement
    void LoadAchievementScript()
	{
		// Parses achievement records in file order into m_arrAchievement.
		TextAsset textAsset = (TextAsset)Resources.Load("Scripts/Achievement");
		string strScript = textAsset.text;
		TinyXmlReader xml = new TinyXmlReader( strScript );
		
		while(xml.Read())
		{
			if(xml.tagName == "Achievement" && xml.isOpeningTag)
			{
				AchievementData achieveData = new AchievementData();
				while(xml.Read("Achievement"))
				{
					if( xml.tagName == "Type" && xml.isOpeningTag )
					{
						achieveData.eType = (AchivementType)Convert.ToInt32(xml.content);
					}
					
					if(xml.tagName == "Id" && xml.isOpeningTag)
						achieveData.iId = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "Title" && xml.isOpeningTag)
						achieveData.strTitle = xml.content;
					
					if(xml.tagName == "Count" && xml.isOpeningTag)
						achieveData.iCount = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "RewardCoin" && xml.isOpeningTag)
						achieveData.iRewardCoin = Convert.ToInt32(xml.content);
					
					if(xml.tagName == "RewardCash" && xml.isOpeningTag)
						achieveData.iRewardCash = Convert.ToInt32(xml.content);
				}
				
				m_arrAchievement.Add(achieveData);
			}
		}
	}
	
	public System.Collections.ArrayList GetAchievement()
	{
		return m_arrAchievement;
	}
	
	public bool CanAchievementSucces()
	{
		// True as soon as any achievement reports CanSuccess.
		foreach( AchievementData data in m_arrAchievement )
		{
			if( data.CanSuccess() )
			{
				return true;
			}
		}
		return false;
	}
	#endregion achievement
	
	#region dailytask
	
	public DailyTaskData GetTask()
	{
		// Indexes the task sets by the stored SelectMission, so an index outside m_arrTask throws.
		// LoadDailyTask avoids this by picking within the list's count.
		return (DailyTaskData)m_arrTask[SelectMission];
	}

	public void LoadDailyTask()
	{
		// Rolls a new daily task set when the stored date differs from today's. Must run after
		// LoadTaskScript.
		long lTime = Convert.ToInt64( SaveMissionDay );
		
		DailyMission = DateTime.FromBinary(lTime);
		
		if( DailyMission.Date == DateTime.Now.Date )
		{
			// 오늘 수락한 과제 
		}
		else
		{
			// 과제 번호 첨부터 무작위로 변경 
			SelectMission = UnityEngine.Random.Range(0, m_arrTask.Count);
			// Today's counters restart at zero for the new set; the two kill counters also submit
			// through PlatformManager.
			TodayTotalKill = 0;
			TodayTotalHeadShot = 0;
			TodayTotalMission = 0;
			TodayFreeGp = 0;

			DailyTaskData todayTask = (DailyTaskData)m_arrTask[SelectMission];

			// Clears Success on every task of the chosen set, so the new day starts with none
			// completed.
			for (int i = 0; i < todayTask.arrTask.Length; i++)
			{
				todayTask.arrTask[i].Success = false;
			}

			// 시간 설정 
			string strMissionDay = DateTime.Now.ToBinary().ToString();
			// Stores today's timestamp so that later loads on the same day keep this set.
			SaveMissionDay = strMissionDay;
			
			// DailyMission is rebuilt from the same string that was saved, so memory and storage
			// hold identical values.
			DailyMission = DateTime.FromBinary(Convert.ToInt64( strMissionDay ));
		}
	}
	
	void LoadTaskScript()
	{
		// 일일과제 
		TextAsset textAsset = (TextAsset)Resources.Load("Scripts/Mission");
		string strScript = textAsset.text;
		TinyXmlReader xml = new TinyXmlReader( strScript );
		
		while(xml.Read())
		{
			// Start
			if(xml.tagName == "Daily" && xml.isOpeningTag)
			{
				// Each Daily element becomes one DailyTaskData. Its Mission children fill arrTask
				// in order from index 0, so there must be no more Mission entries than arrTask has
				// slots.
				DailyTaskData dailyTask = new DailyTaskData();
				int index = 0;
				
				while(xml.Read("Daily"))
				{
					if(xml.tagName == "Mission" && xml.isOpeningTag)
					{
						dailyTask.arrTask[index] = new TaskData();
						
						TaskData taskData = dailyTask.arrTask[index];
						
						index++;
						
						while(xml.Read("Mission"))
						{
							if( xml.tagName == "Type" && xml.isOpeningTag )
							{
								taskData.eType = (TaskType)Convert.ToInt32(xml.content);
							}
							
							if(xml.tagName == "Id" && xml.isOpeningTag)
								taskData.iId = Convert.ToInt32(xml.content);
							
							if(xml.tagName == "Title" && xml.isOpeningTag)
								taskData.strTitle = xml.content;
							
							if(xml.tagName == "Count" && xml.isOpeningTag)
								taskData.iCount = Convert.ToInt32(xml.content);
							
							if(xml.tagName == "RewardCoin" && xml.isOpeningTag)
								taskData.iRewardCoin = Convert.ToInt32(xml.content);
							
							if(xml.tagName == "RewardCash" && xml.isOpeningTag)
								taskData.iRewardCash = Convert.ToInt32(xml.content);
						}
					}
				}
				
				m_arrTask.Add(dailyTask);
			}
		}
	}
	
	public int TodayTotalKill
	{
		get { return EncryptedPlayerPrefs.GetInt("TODAYTOTALKILL", 0); }
		// Every write also submits the kill total through PlatformManager, as TodayTotalHeadShot
		// does for headshots.
		set { EncryptedPlayerPrefs.SetInt("TODAYTOTALKILL", value); PlatformManager.instance.SubmitTotalKill(); }
	}
	
	public int TodayTotalHeadShot
	{
		get { return EncryptedPlayerPrefs.GetInt("TODAYTOTALHEADSHOT", 0); }
        set { EncryptedPlayerPrefs.SetInt("TODAYTOTALHEADSHOT", value); PlatformManager.instance.SubmitTotalHeadShot(); }
	}
	
	public int TodayTotalMission
	{
		get { return EncryptedPlayerPrefs.GetInt("TODAYTOTALMISSION", 0); }
		set { EncryptedPlayerPrefs.SetInt("TODAYTOTALMISSION", value); }
	}
	
	public int TodayFreeGp
	{
		get { return EncryptedPlayerPrefs.GetInt("TODAYFREEGP", 0); }
		set { EncryptedPlayerPrefs.SetInt("TODAYFREEGP", value); }
	}

    private string SaveMissionDay
    {
        get { 
			// When no DAYMISSION key exists, a date five days ahead is seeded, so a fresh install
			// normally gets a new task set on its first LoadDailyTask.
			if( !PlayerPrefs.HasKey("DAYMISSION") )
			{
				SaveMissionDay = DateTime.Now.AddDays(5).ToBinary().ToString(); 
			}

            return EncryptedPlayerPrefs.GetString("DAYMISSION", "0");
        }
        set {
            EncryptedPlayerPrefs.SetString("DAYMISSION", value);
        }
    }

	private int SelectMission
	{
		// Index into m_arrTask of today's task set, 0 by default.
		get { return EncryptedPlayerPrefs.GetInt("SELECTMISSION", 0); }
		set { EncryptedPlayerPrefs.SetInt("SELECTMISSION", value); }		
	}

	private DateTime DailyMission
	{
		get { return m_tDailyMission; }
		set { m_tDailyMission = value; } 
	}
		
	private DateTime m_tDailyMission;
	#endregion
    
	// 오브젝트 컨트롤 
	public void SetView(UnityEngine.GameObject objControl, bool bOn)
	{
		// Shows or hides the object and its active descendants by toggling each renderer and
		// collider, so hidden objects also stop taking part in collisions.
		UnityEngine.Transform[] trnChilds = objControl.GetComponentsInChildren<UnityEngine.Transform>();
		foreach( UnityEngine.Transform trnChild in trnChilds )
		{
			if( trnChild.gameObject.renderer )
				trnChild.gameObject.renderer.enabled = bOn;
			
			if( trnChild.gameObject.collider )
				trnChild.gameObject.collider.enabled = bOn;
		}
	}
	
	// 오브젝트 컨트롤 
	public void SetColor(UnityEngine.GameObject objControl, UnityEngine.Color col)
	{
		// Accessing material gives each renderer its own material instance before tinting.
		// GetComponentsInChildren also returns the root's renderer, so the root is tinted twice
		// with the same colour.
		if(objControl.renderer)
			objControl.renderer.material.color = col;
		
		Renderer[] renChilds = objControl.GetComponentsInChildren<Renderer>();
		foreach( Renderer renChild in renChilds )
		{
			renChild.material.color = col;
		}
	}

    public bool Test()
    {
        // True on any platform other than Android and iPhone, such as the editor.
        if (PLATFORM.ANDROID != PlatformManager.instance.APPLICATION_PLATFORM
            && PLATFORM.IPHONE != PlatformManager.instance.APPLICATION_PLATFORM)
        {
            return true;
        }

        return false;
    }

    #region EncryptedPlayerPrefs
    // 저장시간에 저장 
    public int LoadEncrypteInt(string strName, int iDefault = 0)
    {
        // Together with SaveEncrypteInt, routes all stored integers through EncryptedPlayerPrefs,
        // with a per-key default on reads.
        return EncryptedPlayerPrefs.GetInt(strName, iDefault);
    }

    public void SaveEncrypteInt(string strName, int iNum)
    {
        EncryptedPlayerPrefs.SetInt(strName, iNum);
    }

	public string CommaCount( int iCount )
	{
		// Adds group separators: 1234567 gives "1,234,567" and 0 gives "0". The separator
		// character follows the current culture.
		return string.Format("{0:#,0}", iCount);
	}

    #endregion //EncryptedPlayerPrefs Save

    #region Scene
    public string GetNowScene()
    {
        // Returns only names recorded by the two scene-switch methods.
        return m_strScene;
    }
    
    public AsyncOperation NextAsyncScene(String strScene)
    {
        // Saves first so progress survives the switch, and stops lobby music only when entering
        // "Game". It then frees unreferenced assets and starts the load, returning the
        // AsyncOperation so the caller can track progress.
        SaveGameData();
        if ("Game" == strScene)
        {
            SoundManager.instance.StopLobby();
        }
        
        m_strScene = strScene;

        PlatformManager.instance.CloseBanner();

        Resources.UnloadUnusedAssets();
        return Application.LoadLevelAsync(strScene);
    }

    public void NextScene( string strScene )
    {
        // Same steps as NextAsyncScene, but the scene loads synchronously.
        SaveGameData();
        if ("Game" == strScene)
        {
            SoundManager.instance.StopLobby();
        }
        m_strScene = strScene;
        PlatformManager.instance.CloseBanner();

        Resources.UnloadUnusedAssets();
        Application.LoadLevel(strScene);
    }
#endregion //Scene
}

/*
 * Runs GameManager through the stub engine, treating each Launch as a restart of the program.
 * Launch destroys the object of every MonoBehaviour, clears the static flag, volume, analytics
 * events and reported scores, then asks GameManager.instance for a new manager, while PlayerPrefs
 * and its file are kept. NewPlayer wipes PlayerPrefs first, and Player also marks the tutorial
 * done, without which saved progress is not kept. Most tests change values, relaunch and read them
 * back, so their expected numbers depend on the XML tables under Resources.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
	// A new launch of the program: the old scene is gone and the engine's statics start over.
	static GameManager Launch()
	{
		// Destroyed managers test equal to null, so the instance getters below find none and build
		// new ones.
		foreach (Object obj in Object.FindObjectsOfType(typeof(MonoBehaviour)))
			Object.Destroy(((Component)obj).gameObject);
		// Back to false, the value this static holds when the program really starts again.
		GameManager.CREATEGAMEMANAGER = false;
		// A muted earlier test would otherwise leave the volume at 0 for the next one.
		AudioListener.volume = 1;
		// Cleared so the event order and scores checked below come from this launch alone.
		Analytics.events.Clear();
		Social.reportedScores.Clear();
		return GameManager.instance;
	}

	static GameManager NewPlayer()
	{
		// Empties the stored values and deletes their file, as for a first install.
		PlayerPrefs.DeleteAll();
		return Launch();
	}

	// A player past the tutorial, whose progress is kept from one launch to the next.
	static GameManager Player()
	{
		GameManager gm = NewPlayer();
		// Without this, the next launch puts Cash back to 2 and PlayCount to 1, as the tutorial
		// test shows.
		gm.CompletTutorial = true;
		return gm;
	}

	[Fact]
	public void StartCreatesOneManagerLoadsTablesAndReportsEvents()
	{
		GameManager gm = NewPlayer();
		Assert.Same(gm, GameManager.instance);
		Assert.Single(Object.FindObjectsOfType(typeof(GameManager)));

		Assert.Equal(5, gm.GetLevelData(5).iId);
		Assert.Equal(3, gm.ArrLevelMission(1).Count);
		Assert.NotNull(gm.GetZombieData(3));
		Assert.Equal(3, gm.GetGunAllData().Count);
		Assert.Equal(3, gm.GetAchievement().Count);
		Assert.All(gm.GetTask().arrTask, task => Assert.NotNull(task.strTitle));

		Assert.True(Analytics.sessionOpen);
		// A first launch at level 1 is expected to tag exactly these five events, in this order.
		Assert.Equal(new[] { "Init", "LevelEvent level=1", "LEVEL level=1", "TOTALMISSION mission=0", "PLAYCOUNT count=1" }, Analytics.events);
		Assert.Equal(1, Social.reportedScores["LEVEL"]);
	}

	[Fact]
	public void NewPlayerIsSeededAndResetUntilTheTutorialIsDone()
	{
		GameManager gm = NewPlayer();
		// Order: Cash 2, Coin 10000, bomb 1, life item 1, Life 5, PlayCount 1.
		Assert.Equal(new[] { 2, 10000, 1, 1, 5, 1 }, new[] { gm.Cash, gm.Coin, gm.ItemBomb, gm.ItemLife, gm.Life, gm.PlayCount });

		gm.Cash = 50;
		gm.SaveGameData();
		gm = Launch();
		// Cash 50 was saved but the tutorial is not done, so it reads 2 again and PlayCount stays
		// 1.
		Assert.Equal(new[] { 2, 1 }, new[] { gm.Cash, gm.PlayCount });

		gm.CompletTutorial = true;
		gm.Cash = 50;
		gm.SaveGameData();
		gm = Launch();
		// Once the tutorial is done the 50 survives and PlayCount counts this second launch.
		Assert.Equal(new[] { 50, 2 }, new[] { gm.Cash, gm.PlayCount });
	}

	[Fact]
	public void SaveGameDataIsRestoredAtTheNextStart()
	{
		GameManager gm = Player();
		gm.Cash = 7; gm.Coin = 1234; gm.Life = 3; gm.ItemBomb = 4; gm.ItemDoubleExp = 2; gm.Exp = 99; gm.Level = 4;
		gm.TotalKill = 321; gm.TotalHeadShot = 12; gm.TotalMissions = 6; gm.Armor = 42; gm.Sensitivity = 8;
		gm.GetGunData(2).TotalBullet = 77;
		gm.LifeTime = DateTime.Now.AddMinutes(9);
		gm.SaveGameData();

		gm = Launch();
		Assert.Equal(new[] { 7, 1234, 3, 4, 2, 99, 4, 321, 12, 6, 42 }, new[] { gm.Cash, gm.Coin, gm.Life, gm.ItemBomb,
			gm.ItemDoubleExp, gm.Exp, gm.Level, gm.TotalKill, gm.TotalHeadShot, gm.TotalMissions, gm.Armor });
		Assert.Equal(8f, gm.Sensitivity);
		Assert.Equal(77, gm.GetGunData(2).TotalBullet);
		// Nine minutes ahead, minus the moments the test takes, reads as 08:59, so the minutes
		// field starts with 08.
		Assert.StartsWith("08:", gm.ViewLifeTime);
	}

	[Fact]
	public void SceneSwitchSavesAndStopsTheLobbyMusicOnlyForTheGame()
	{
		GameManager gm = Player();
		AudioSource music = SoundManager.instance.gameObject.GetComponentsInChildren<AudioSource>()[0];
		gm.Cash = 9;
		Assert.True(gm.NextAsyncScene("Lobby").isDone);
		// NextAsyncScene saves before switching, so the stored cash is already 9.
		Assert.Equal(9, gm.LoadEncrypteInt("CASH"));
		Assert.Equal("Lobby", gm.GetNowScene());
		Assert.True(music.isPlaying);

		AdBanner.visible = true;
		// Only the Game scene stops the lobby music and hides the banner.
		gm.NextScene("Game");
		Assert.False(music.isPlaying);
		Assert.False(AdBanner.visible);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("Game", gm.GetNowScene());
	}

	[Fact]
	public void CheckNextLevelNeedsTheTopLevelItsStagesAndRoomBelowTwenty()
	{
		GameManager gm = Player();
		Assert.Equal(new[] { 4, 5 }, gm.ArrLevelMission(2).Cast<StageData>().Select(stage => stage.iId));
		gm.CompleteStage = 2;
		Assert.False(gm.CheckNextLevel());
		// Level 1 has three stages, so 3 finishes it, yet with SelectLevel 2 the check still
		// fails.
		gm.CompleteStage = 3;
		gm.SelectLevel = 2;
		Assert.False(gm.CheckNextLevel());

		gm.SelectLevel = 1;
		Assert.Equal(0, gm.CompleteSpecialLevel);
		Assert.True(gm.CheckNextLevel());
		// Passing moves CompleteLevel to 2, resets CompleteStage to 0 and counts one special
		// level.
		Assert.Equal(new[] { 2, 0, 1 }, new[] { gm.CompleteLevel, gm.CompleteStage, gm.CompleteSpecialLevel });

		// At level 20 no further level opens, even with its stages done.
		gm.CompleteLevel = 20;
		gm.SelectLevel = 20;
		Assert.False(gm.CheckNextLevel());
	}

	[Fact]
	public void ProgressCountersAreClamped()
	{
		GameManager gm = Player();
		gm.CompleteLevel = 0;
		gm.CompleteStage = -1;
		gm.DailyBonusCount = 0;
		// Floors: CompleteLevel 1, CompleteStage 0, DailyBonusCount 1.
		Assert.Equal(new[] { 1, 0, 1 }, new[] { gm.CompleteLevel, gm.CompleteStage, gm.DailyBonusCount });

		gm.CompleteLevel = 14;
		// A completed level of 14 starts the next launch with level 10 selected.
		Assert.Equal(10, Launch().SelectLevel);
	}

	[Fact]
	public void LevelDataFallsBackToTheFirstAndLastEntries()
	{
		GameManager gm = Player();
		gm.Level = 0;
		Assert.Equal(1, gm.Level);
		Assert.Equal(1, gm.CurLevelData.iId);
		gm.Level = 2;
		Assert.Equal("Private", gm.CurLevelData.strName);
		Assert.Equal(new[] { 1, 2 }, gm.CurLevelData.arrMap.Cast<int>());
		// Past the table's end, the last entry, level 5, is used.
		gm.Level = 35;
		Assert.Equal(5, gm.CurLevelData.iId);

		Assert.Equal(1, gm.GetLevelData(0).iId);
		Assert.Equal(5, gm.GetLevelData(99).iId);
		// Level 3's bonus is 2 cash, then 1500 coin.
		Assert.Equal(new[] { 2, 1500 }, gm.GetLevelData(3).arrLvUpBonus);
	}

	[Fact]
	public void GunsAreFoundBoughtAndLevelled()
	{
		GameManager gm = Player();
		GunData rifle = gm.GetGunData(2);
		Assert.Same(rifle, gm.GetGunLevelData(3));
		Assert.Null(gm.GetGunLevelData(2));
		Assert.Null(gm.GetGunData(9));
		Assert.Equal(0.8f, rifle.vUiScale.y);
		// Nothing is bought yet, so the collection is empty.
		Assert.Empty(gm.CollectGun);

		rifle.Purchase = true;
		rifle.Level = 2;
		gm = Launch();
		rifle = gm.GetGunData(2);
		Assert.Equal(new[] { rifle }, gm.CollectGun.Cast<GunData>());
		gm.SetGun();
		// After SetGun the rifle's level 2 gives speed 0.13, damage 21 and critical 10; the
		// handgun at level 0 has damage 10.
		Assert.Equal(new[] { 0.13f, 21f, 10f }, new[] { rifle.Speed, rifle.Damage, rifle.Critical });
		Assert.Equal(10f, gm.GetGunData(1).Damage);
	}

	[Fact]
	public void GunSlotsNeedEveryOneFilledToChange()
	{
		GameManager gm = Player();
		Assert.Equal(new[] { 0, 0 }, gm.SelectGun);
		// Both slots are 0, so no change is allowed.
		Assert.False(gm.CanGunChange());

		gm.SelectGun = new[] { 1, 2 };
		Assert.True(gm.CanGunChange());
		Assert.True(gm.IsEquip(2));

		gm.UnEquip(2);
		gm = Launch();
		// UnEquip(2) empties the slot holding gun 2, and that is kept across the launch.
		Assert.Equal(new[] { 1, 0 }, gm.SelectGun);
		Assert.False(gm.IsEquip(2));
		Assert.False(gm.CanGunChange());
	}

	[Fact]
	public void ZombiesAreFoundById()
	{
		GameManager gm = Player();
		ZombieInfo runner = gm.GetZombieData(2);
		Assert.Equal(ZOMBIETYPE.RUNNER, runner.eType);
		Assert.Equal(2.5f, runner.Speed);
		Assert.Equal("run", runner.strAniMove);
		Assert.Null(gm.GetZombieData(9));
	}

	[Fact]
	public void AchievementIsReachedByItsOwnTotalOnlyOnce()
	{
		GameManager gm = Player();
		gm.TotalKill = 99;
		// 99 kills fall short, and headshots are still 0.
		Assert.False(gm.CanAchievementSucces());

		gm.TotalHeadShot = 50;
		// 50 headshots reach the achievement at index 1 by its own total.
		Assert.True(gm.CanAchievementSucces());
		((AchievementData)gm.GetAchievement()[1]).Success = true;
		// Once marked done it can no longer be reached.
		Assert.False(gm.CanAchievementSucces());
	}

	[Fact]
	public void DailyTaskSetIsKeptTheSameDayAndRolledOnAnotherDate()
	{
		GameManager gm = Player();
		TaskData task = gm.GetTask().arrTask[0];
		task.Success = true;
		gm.TotalKill = 12;
		gm.TodayTotalKill = 5;
		// Setting TotalKill reports it to the TOTALKILL board at once.
		Assert.Equal(12, Social.reportedScores["TOTALKILL"]);

		gm.LoadDailyTask();
		Assert.Equal(5, gm.TodayTotalKill);
		// On the same day the task set and today's counts are kept.
		Assert.True(task.Success);

		// Written through EncryptedPlayerPrefs so its check matches; a date a year back rolls a
		// new set with counts at 0 and no task done.
		EncryptedPlayerPrefs.SetString("DAYMISSION", DateTime.Now.AddYears(-1).ToBinary().ToString());
		gm.LoadDailyTask();
		Assert.Equal(0, gm.TodayTotalKill);
		Assert.DoesNotContain(gm.GetTask().arrTask, t => t.Success);
	}

	[Fact]
	public void LivesAreClampedAndRefilledWhenTheTimerRunsOut()
	{
		GameManager gm = NewPlayer();
		gm.Life = 4;
		// One life below full starts a timer just under 20 minutes.
		Assert.StartsWith("19:", gm.ViewLifeTime);
		gm.Life = 7;
		Assert.Equal("MAX", gm.ViewLifeTime);
		gm.Life = -1;
		// Above full shows MAX; below zero clamps to 0.
		Assert.Equal(0, gm.Life);

		gm.LifeTime = DateTime.Now.AddSeconds(-1);
		Assert.Equal("MAX", gm.ViewLifeTime);
		// Reading ViewLifeTime after the timer ran out refills lives to 5.
		Assert.Equal(5, gm.Life);
		gm.Life = 2;
		Assert.StartsWith("19:", gm.ViewLifeTime);
	}

	[Fact]
	public void ArmorCostsFollowItsLevelAndFullArmorCannotBeRepaired()
	{
		GameManager gm = Player();
		gm.ArmorLevel = 3;
		// Armor level 3 gives max energy 80, upgrade cost 4 cash and repair cost 2600 coin.
		Assert.Equal(new[] { 80, 4, 2600 }, new[] { gm.ArmorMaxEnergy, gm.ArmorUpgradeCash, gm.ArmorRepairCoin });
		gm.Armor = 79;
		Assert.True(gm.CanRefairArmor());
		gm.Armor = 80;
		// Armor at its maximum of 80 cannot be repaired, 79 can.
		Assert.False(gm.CanRefairArmor());
	}

	[Fact]
	public void DropsReArmOnceKillsReachTheirThreshold()
	{
		GameManager gm = Player();
		Assert.True(gm.CanBonusItem && gm.CanBomb);
		Assert.InRange(gm.CanItemKill, 30, 90);
		Assert.InRange(gm.CanBombKill, 9, 60);

		gm.CanBonusItem = false;
		gm.TotalKill = gm.CanItemKill - 1;
		gm.SetCanIngameItem();
		// One kill short of the threshold leaves the item drop off.
		Assert.False(gm.CanBonusItem);

		gm.TotalKill++;
		int iBombKill = gm.CanBombKill;
		gm.SetCanIngameItem();
		Assert.True(gm.CanBonusItem);
		// Reaching it re-arms the drop and draws the next threshold 30 to 90 kills further on.
		Assert.InRange(gm.CanItemKill, gm.TotalKill + 30, gm.TotalKill + 90);
		// The bomb was still armed, so its threshold is not redrawn.
		Assert.Equal(iBombKill, gm.CanBombKill);
	}

	[Fact]
	public void WalletAndItemsKeepTheirRulesAndRefuseHandEdits()
	{
		GameManager gm = Player();
		gm.Cash = -5;
		gm.Coin = -5;
		// Cash stops at 0 but Coin keeps -5; ItemSlot starts at 1.
		Assert.Equal(new[] { 0, -5, 1 }, new[] { gm.Cash, gm.Coin, gm.ItemSlot });

		gm.ItemSlot = 3;
		gm.ItemReloadFree = true;
		gm.Coin = 500;
		gm.SaveGameData();
		// Written past EncryptedPlayerPrefs, so its check no longer matches and Coin reads 0,
		// neither 500 nor 999999.
		PlayerPrefs.SetInt("MONEY", 999999);
		gm = Launch();
		Assert.Equal(new[] { 3, 0 }, new[] { gm.ItemSlot, gm.Coin });
		Assert.True(gm.ItemReloadFree);
		Assert.False(gm.ItemIronBullet);
	}

	[Fact]
	public void OptionsAreClampedAndSoundOffStaysMutedAtTheNextStart()
	{
		GameManager gm = Player();
		gm.Sensitivity = 0.5f;
		Assert.Equal(1f, gm.Sensitivity);
		gm.Sensitivity = 12f;
		// Sensitivity is held between 1 and 10.
		Assert.Equal(10f, gm.Sensitivity);

		gm.OptionSound = false;
		gm.OptionVibration = false;
		gm = Launch();
		// Sound off is applied at start as volume 0; notifications default to on.
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(gm.OptionVibration);
		Assert.True(gm.OptionNotification);
	}

	[Fact]
	public void DailyBonusRecordsAreKeptAndTheLastDayIsSeededTenDaysBack()
	{
		GameManager gm = Player();
		gm.DailyBonusCount = 4;
		gm.DailyBonusTodayCount = 3;
		gm = Launch();
		Assert.Equal(new[] { 4, 3 }, new[] { gm.DailyBonusCount, gm.DailyBonusTodayCount });
		// The last bonus day is kept as a DateTime.ToBinary string, seeded ten days before the
		// first launch.
		Assert.Equal(DateTime.Now.AddDays(-10).Date, DateTime.FromBinary(long.Parse(gm.DailyBonusLastDay)).Date);
	}

	[Fact]
	public void SetViewAndSetColorReachEveryObjectUnderTheRoot()
	{
		GameManager gm = Player();
		GameObject root = new GameObject("root");
		root.AddComponent(typeof(Renderer));
		root.AddComponent(typeof(Collider));
		GameObject child = new GameObject("child");
		// The child is found through root's transform, so SetView and SetColor reach it.
		child.transform.parent = root.transform;
		child.AddComponent(typeof(Renderer));

		gm.SetView(root, false);
		Assert.False(root.renderer.enabled || root.collider.enabled || child.renderer.enabled);
		gm.SetView(root, true);
		Assert.True(root.renderer.enabled && root.collider.enabled && child.renderer.enabled);

		UnityEngine.Color red = new UnityEngine.Color(1, 0, 0, 1);
		gm.SetColor(root, red);
		Assert.Equal(red, root.renderer.material.color);
		Assert.Equal(red, child.renderer.material.color);
	}

	[Fact]
	public void CommaCountGroupsThousands()
	{
		// Thousands are grouped with commas: 1234567 gives 1,234,567.
		Assert.Equal("1,234,567", Player().CommaCount(1234567));
	}

	[Fact]
	public void TestIsTrueOffTheDevices()
	{
		// Built without UNITY_ANDROID or UNITY_IPHONE, the platform is EDITOR, where Test is
		// expected to be true.
		Assert.True(Player().Test());
	}
}

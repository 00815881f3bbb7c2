// The example start: plays the engine's part as the game's first scene would.
using System;

class Program
{
	static void Main()
	{
		GameManager gm = GameManager.instance;

		Console.WriteLine("Level " + gm.Level + ", cash " + gm.Cash + ", coin " + gm.CommaCount(gm.Coin) + ", lives " + gm.Life);
		Console.WriteLine("Guns: " + gm.GetGunAllData().Count);
		foreach (TaskData task in gm.GetTask().arrTask)
			Console.WriteLine("Today: " + task.strTitle);

		gm.NextScene("Lobby");
	}
}

using UnityEngine;

public class GlobalAction
{
	/// <summary>
	/// The game goes on after a pause.
	/// </summary>
	public static void GameOnResume()
	{
		Time.timeScale = 1;
	}
}

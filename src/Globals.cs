using System;
using com.dornetro.unityLibraries;

public class Globals
{
	public static string GetDornetroAppID()
	{
		return "raid";
	}

	/// <summary>
	/// Made once, then kept in the saved data.
	/// </summary>
	public static string UUID
	{
		get
		{
			if (L2.RaidPlayerPrefs.GetString("UUID", string.Empty) == string.Empty)
			{
				L2.RaidPlayerPrefs.SetString("UUID", Guid.NewGuid().ToString());
			}
			return L2.RaidPlayerPrefs.GetString("UUID", string.Empty);
		}
	}
}

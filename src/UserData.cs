using com.dornetro.unityLibraries;

/// <summary>
/// The player's saved data.
/// </summary>
public class UserData
{
	/// <summary>
	/// The id the game's server knows the player by; empty until the server has given one.
	/// </summary>
	public static string serverUserId => L2.RaidPlayerPrefs.GetString("serverUserId", string.Empty);

	/// <summary>
	/// The girl in that battle slot, 0 when the slot is empty.
	/// </summary>
	public static int GetBattleMemberId(int slot)
	{
		return L2.RaidPlayerPrefs.GetInt("BattleMemberId" + slot);
	}

	public static int GetFoodItemCount(int itemId)
	{
		return L2.RaidPlayerPrefs.GetInt("FoodItemCount" + itemId);
	}

	public static int GetLongTapLevel()
	{
		return L2.RaidPlayerPrefs.GetInt("LongTapLevel");
	}

	public static void SetLongTapLevel(int level)
	{
		L2.RaidPlayerPrefs.SetInt("LongTapLevel", level);
	}

	/// <summary>
	/// The Ymd of the last payment, 0 when the player has never paid.
	/// </summary>
	public static int GetLastPayDate()
	{
		return L2.RaidPlayerPrefs.GetInt("LastPayDate");
	}

	public static void SetLastPayDate(int ymd)
	{
		L2.RaidPlayerPrefs.SetInt("LastPayDate", ymd);
	}

	public static void NewGirlGet(string girlId)
	{
		L2.RaidPlayerPrefs.SetBool("Girl_" + girlId, true);
	}

	public static void UpGoldCount(int count)
	{
		L2.RaidPlayerPrefs.SetInt("GoldCount", L2.RaidPlayerPrefs.GetInt("GoldCount") + count);
	}

	public static void UpMedalCount(int count)
	{
		L2.RaidPlayerPrefs.SetInt("MedalCount", L2.RaidPlayerPrefs.GetInt("MedalCount") + count);
	}

	public static void SetCampaignItemBought(string key, bool bought)
	{
		L2.RaidPlayerPrefs.SetBool("CampaignItemBought_" + key, bought);
	}

	public static bool IsCampaignItemBought(string key)
	{
		return L2.RaidPlayerPrefs.GetBool("CampaignItemBought_" + key, false);
	}

	public static void SetEnableMainShopDesign(string shopId, bool enable)
	{
		L2.RaidPlayerPrefs.SetBool("MainShopDesign_" + shopId, enable);
	}

	/// <summary>
	/// The campaign's start in unix seconds: the first read records the server's now, so the campaign
	/// runs from the player's first visit.
	/// </summary>
	public static long GetStartDashCampaignStartTime()
	{
		if (L2.RaidPlayerPrefs.GetInt("StartDashCampaignStartTime") == 0)
		{
			L2.RaidPlayerPrefs.SetInt("StartDashCampaignStartTime", (int)L2.LGS.Time.GetUnixTime());
		}
		return L2.RaidPlayerPrefs.GetInt("StartDashCampaignStartTime");
	}
}

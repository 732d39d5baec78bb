using System;
using com.dornetro.unityLibraries;

/// <summary>
/// The player's gems: bought only through the store, spent only through the game's server.
/// </summary>
public class GentlmanStone
{
	public static int currentStoneCount;

	public static bool IsBuyable(int price)
	{
		return currentStoneCount >= price;
	}

	/// <summary>
	/// The price comes off only once the server has taken the spend; otherwise error runs and the gems
	/// stay as they were. log names what was bought.
	/// </summary>
	public static void UseStone(int price, Action ok, Action error, params string[] log)
	{
		L2.LGS.APIRequestSimpleText(
			"app_api/stone/use.php",
			@"{""user_id"":""" + UserData.serverUserId + @""",""price"":""" + price + @""",""log"":""" + string.Join(",", log) + @"""}",
			"SIGNATURE_KEY_1",
			"SIGNATURE_KEY_2",
			"SIGNATURE_KEY_3",
			"SIGNATURE_KEY_4",
			2,
			10,
			(s)=>{
				currentStoneCount -= price;
				ok();
			},
			error
		);
	}

	/// <summary>
	/// The pack's gems are added only when the store answers paid; otherwise error runs.
	/// </summary>
	public static void BuyStone(int count, Action ok, Action error)
	{
		if (!StoreBilling.Purchase("gem_" + count))
		{
			error();
			return;
		}
		currentStoneCount += count;
		ok();
	}
}

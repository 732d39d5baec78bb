/*
 * Looks up a saved flag for each item and bonus; unset means false.
 */
using com.dornetro.unityLibraries;

public class ItemBonus
{
	public static bool IsBonusGot(int itemId, int bonusNumber)
	{
		return L2.RaidPlayerPrefs.GetBool("ItemBonusGot_" + itemId + "_" + bonusNumber, false);
	}
}

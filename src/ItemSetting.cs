/*
 * Looks up item settings in a static table keyed by item id and returns a fresh copy, filled with
 * the player's stock from UserData and the next unearned bonus found through ItemBonus.
 */
using System.Collections.Generic;

public partial class ItemSetting
{
	/// <summary>
	/// Static scratch slot for the table entry being copied; each call overwrites it.
	/// </summary>
	private static ItemSettingBase returnItemSettingBase;

	private static Dictionary<int, ItemSettingBase> ItemBaseData;

	public static int MaxItemCount => ItemBaseData.Count;

	public static ItemSettingBase GetRealItemData(int itemId)
	{
		// Unknown ids fall back to item 1.
		if (!ItemBaseData.ContainsKey(itemId))
		{
			itemId = 1;
		}
		ItemSettingBase itemSettingBase = new ItemSettingBase();
		returnItemSettingBase = ItemBaseData[itemId];
		itemSettingBase.id = itemId;
		itemSettingBase.name = returnItemSettingBase.name;
		itemSettingBase.imageFileName = returnItemSettingBase.imageFileName;
		itemSettingBase.priceMagnification = returnItemSettingBase.priceMagnification;
		itemSettingBase.getTambourineCount = returnItemSettingBase.getTambourineCount;
		itemSettingBase.stock = UserData.GetFoodItemCount(itemId);
		// Assigns the same dictionary, not a copy, so edits to it reach the table entry.
		itemSettingBase.bonusData = returnItemSettingBase.bonusData;
		// Bonus steps count from 1, and the first unearned step becomes the next bonus; e.g. with
		// steps 1–3 and steps 1–2 earned, i = 3 is chosen.
		for (int i = 1; i <= 99; i++)
		{
			if (!returnItemSettingBase.bonusData.ContainsKey(i))
			{
				// All steps are earned: 0 marks that none are left, and the last step's data is
				// kept for display.
				itemSettingBase.nextBonusNumber = 0;
				itemSettingBase.nextBonusSellCount = returnItemSettingBase.bonusData[i - 1].sellCount;
				itemSettingBase.nextBonusDetail = returnItemSettingBase.bonusData[i - 1];
				break;
			}
			if (!ItemBonus.IsBonusGot(itemSettingBase.id, i))
			{
				itemSettingBase.nextBonusNumber = i;
				itemSettingBase.nextBonusSellCount = returnItemSettingBase.bonusData[i].sellCount;
				itemSettingBase.nextBonusDetail = returnItemSettingBase.bonusData[i];
				break;
			}
		}
		return itemSettingBase;
	}

	public class ItemSettingBase
	{
		public int id;

		public string name;

		public string imageFileName;

		public float priceMagnification;

		public Dictionary<int, Prize.PrizeSettingBase> bonusData;

		public int getTambourineCount;

		public int stock;

		public int nextBonusNumber;

		public int nextBonusSellCount;

		public Prize.PrizeSettingBase nextBonusDetail;
	}
}

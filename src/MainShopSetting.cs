/*
 * Holds the fixed look of each main shop and the bonus effect it grants, keyed by a shop id
 * string; the look covers its display name, prefab, waiter sprite and background.
 * GetRealMainShopData resolves an id, falling back to "Default", and returns a separate copy of
 * that entry with its id filled in from the key.
 */
using System.Collections.Generic;

public class MainShopSetting
{
	/// <summary>
	/// Effect that a selected shop grants; None is the first member, so it is the value of any
	/// entry that leaves the field unset.
	/// </summary>
	public enum SelectedEffective
	{
		None,
		ExpUpMini
	}

	public class SettingBase
	{
		public string id;

		public string name;

		public string UIImageName;

		public string PrefabName;

		public string waiterImageSpriteURL;

		public string waiterImageFileName;

		public string backgroundTextureName;

		public SelectedEffective selectedEffective;
	}

	/// <summary>
	/// Display label for each effect, looked up by selectedEffective.
	/// </summary>
	public static Dictionary<SelectedEffective, string> EffectiveName = new Dictionary<SelectedEffective, string>
	{
		{
			SelectedEffective.None,
			string.Empty
		},
		{
			SelectedEffective.ExpUpMini,
			"タンバリン小UP"
		}
	};

	/// <summary>
	/// Entries leave id unset, and it is set from the key only in the copies that
	/// GetRealMainShopData returns; "Default" sets no effect, so it gets None.
	/// </summary>
	public static Dictionary<string, SettingBase> mainShopSetting = new Dictionary<string, SettingBase>
	{
		{
			"Default",
			new SettingBase
			{
				name = "ネコネコ食堂",
				UIImageName = "Default",
				PrefabName = "MainShop1Image",
				waiterImageSpriteURL = "Scenes/FarmScene/Image/MainShop/MainShopWaiterSprite1",
				waiterImageFileName = "WaiterBlue",
				backgroundTextureName = "ItemSelectBacground"
			}
		},
		{
			"Sakura",
			new SettingBase
			{
				name = "さくら食堂",
				UIImageName = "Sakura",
				PrefabName = "MainShopSakuraImage",
				waiterImageSpriteURL = "Scenes/FarmScene/Image/MainShop/MainShopSakuraSprite",
				waiterImageFileName = "Sakura_Waiter",
				backgroundTextureName = "ItemSelectBacgroundSakura",
				selectedEffective = SelectedEffective.ExpUpMini
			}
		},
		{
			"BillBath",
			new SettingBase
			{
				name = "札束風呂食堂",
				UIImageName = "BillBath",
				PrefabName = "MainShopBillBathSpritImage",
				waiterImageSpriteURL = "Scenes/FarmScene/Image/MainShop/MainShopBillBathSprite",
				waiterImageFileName = "BillBath_Waiter",
				backgroundTextureName = "ItemSelectBacgroundBillBath",
				selectedEffective = SelectedEffective.ExpUpMini
			}
		},
		{
			"Hamburger",
			new SettingBase
			{
				name = "ハンバーガー食堂",
				UIImageName = "Hamburger",
				PrefabName = "MainShopHamburgerImage",
				waiterImageSpriteURL = "Scenes/FarmScene/Image/MainShop/MainShopHamburgerSprite",
				waiterImageFileName = "Hamburger_Waiter",
				backgroundTextureName = "ItemSelectBacgroundHamburger",
				selectedEffective = SelectedEffective.ExpUpMini
			}
		}
	};

	public static SettingBase GetRealMainShopData(string mainShopId)
	{
		// Any id not in the table, including a misspelled one, resolves to the "Default" shop.
		if (!mainShopSetting.ContainsKey(mainShopId))
		{
			mainShopId = "Default";
		}
		// A new object is filled so that callers can change the result without altering the shared
		// static entry.
		SettingBase result = new SettingBase();
		SettingBase settingBase = mainShopSetting[mainShopId];
		result.id = mainShopId;
		result.UIImageName = settingBase.UIImageName;
		result.name = settingBase.name;
		result.PrefabName = settingBase.PrefabName;
		result.selectedEffective = settingBase.selectedEffective;
		result.waiterImageSpriteURL = settingBase.waiterImageSpriteURL;
		result.waiterImageFileName = settingBase.waiterImageFileName;
		result.backgroundTextureName = settingBase.backgroundTextureName;
		return result;
	}
}

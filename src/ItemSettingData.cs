/*
 * Fills the item table, keyed by item id, in ItemSetting's static constructor, which C# runs once
 * before the class is first used.
 */
using System.Collections.Generic;

public partial class ItemSetting
{
	static ItemSetting()
	{
		// bonusData is keyed by bonus number: item 1 has sellCount 10 under bonus 1 and 50 under
		// bonus 2, and item 2 has a single bonus at 20.
		ItemBaseData = new Dictionary<int, ItemSettingBase>
		{
			{
				1,
				new ItemSettingBase
				{
					name = "オムライス",
					imageFileName = "Omurice",
					priceMagnification = 1,
					getTambourineCount = 1,
					bonusData = new Dictionary<int, Prize.PrizeSettingBase>
					{
						{ 1, new Prize.PrizeSettingBase { sellCount = 10 } },
						{ 2, new Prize.PrizeSettingBase { sellCount = 50 } }
					}
				}
			},
			{
				2,
				new ItemSettingBase
				{
					name = "パフェ",
					imageFileName = "Parfait",
					priceMagnification = 1.5f,
					getTambourineCount = 2,
					bonusData = new Dictionary<int, Prize.PrizeSettingBase>
					{
						{ 1, new Prize.PrizeSettingBase { sellCount = 20 } }
					}
				}
			}
		};
	}
}

using System.Collections.Generic;

public class GirlSetting
{
	public class GirlSettingBase
	{
		public string imageFileName;
	}

	public static Dictionary<string, GirlSettingBase> girlSetting = new Dictionary<string, GirlSettingBase>
	{
		{ "MoneyAlice", new GirlSettingBase { imageFileName = "MoneyAlice" } },
		{ "UpstartAlice", new GirlSettingBase { imageFileName = "UpstartAlice" } }
	};

	/// <summary>
	/// A copy of the girl's entry; the table holds nothing that depends on level, rank or Ex.
	/// </summary>
	public static GirlSettingBase GetRealGirlData(string girlId, int level, int rank, bool isEx)
	{
		return new GirlSettingBase { imageFileName = girlSetting[girlId].imageFileName };
	}
}

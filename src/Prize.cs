using System;
using com.dornetro.unityLibraries;

public class Prize
{
	public class PrizeSettingBase
	{
		public int sellCount;
	}

	/// <summary>
	/// The present box list as the server last sent it.
	/// </summary>
	public static string presentBoxList;

	public static void DownLoadPresentBoxList(Action onComplete)
	{
		L2.LGS.APIRequestSimpleText(
			"app_api/present/list.php",
			@"{""user_id"":""" + UserData.serverUserId + @"""}",
			"SIGNATURE_KEY_1",
			"SIGNATURE_KEY_2",
			"SIGNATURE_KEY_3",
			"SIGNATURE_KEY_4",
			2,
			10,
			(s)=>{
				presentBoxList = s;
				onComplete();
			},
			()=>{
			}
		);
	}
}

/*
 * Shows one randomly chosen campaign banner each time the object is enabled and runs that banner's
 * scene change on click. On iOS, the _iOS image and the _iOS action replace the defaults only when
 * they are set.
 */
using UnityEngine;

using com.dornetro.unityLibraries;

public class BannerController : MonoBehaviour {
	public class BannerSetting
	{
		
		public string imageURL;
		public System.Action clickAction;
		
		public string imageURL_iOS;
		public System.Action clickAction_iOS;
	}
	
	public static BannerSetting[] bannerSetting = {

		new BannerSetting() { 
			
			imageURL = "Common/Image/Campaign/Banner/Ex/ExBanner", 
			clickAction = ()=>{ L2.Control.ChangeScene("PowerUpScene", "Layout_AddExCharacter"); }
		},

		new BannerSetting() {
			
			imageURL = "Common/Image/Campaign/Banner/Pay/PayBanner", 
			clickAction = ()=>{ L2.Control.ChangeScene("ShopScene", "Layout_BuyDia"); },
			
			imageURL_iOS = "Common/Image/Campaign/Banner/Pay/PayBanner_iOS",
			clickAction_iOS = ()=>{ L2.Control.ChangeScene("ShopScene", "Layout_CampaignDetail"); }
		},

		new BannerSetting() {
			
			imageURL = "Common/Image/Campaign/Banner/StaminaBooster/StaminBoosterBanner",
			clickAction = ()=>{ L2.Control.ChangeScene("ShopScene", "Layout_RaidBossShop"); }
		}
	};
	private BannerSetting viewingBannerSetting;

	public void OnEnable()
	{
		// Random.Range with ints excludes the maximum, so every index from 0 to Length-1 can be
		// picked.
		viewingBannerSetting = bannerSetting [ Random.Range(0,bannerSetting.Length) ];
		
		if(
			L2.platformMode == L2.PlatformMode.iOS &&
			string.IsNullOrEmpty(viewingBannerSetting.imageURL_iOS) == false
		)
		{
			GetComponent<UITexture>().mainTexture = Resources.Load(viewingBannerSetting.imageURL_iOS) as Texture2D;
		}
		else
		{
			GetComponent<UITexture>().mainTexture = Resources.Load(viewingBannerSetting.imageURL) as Texture2D;
		}
	}

	public void OnClick()
	{
		// The image and the action fall back independently: the second entry swaps both on iOS,
		// and the others keep their defaults.
		if(
			L2.platformMode == L2.PlatformMode.iOS &&
			viewingBannerSetting.clickAction_iOS != null
		)
		{
			viewingBannerSetting.clickAction_iOS();
		}
		else
		{
			viewingBannerSetting.clickAction();
		}
	}
}

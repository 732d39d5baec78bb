/*
 * Mini version of BannerController that picks one of two entries at random on enable. It loads the
 * iOS image when running on iOS and that image is set. On click it runs the iOS action if there is
 * one, else the default action. ForceBanner applies the same image choice to a given index instead
 * of a random one.
 */
using UnityEngine;

using com.dornetro.unityLibraries;

public class MiniBannerController : MonoBehaviour {
	
	public static BannerController.BannerSetting[] bannerSetting = {
		
		new BannerController.BannerSetting() { 
			
			imageURL = "Common/Image/Campaign/Banner/Ex/ExBannerMini", 
			clickAction = ()=>{ L2.Control.ChangeScene("PowerUpScene", "Layout_AddExCharacter"); }
		},
		
		new BannerController.BannerSetting() {
			
			imageURL = "Common/Image/Campaign/Banner/Pay/PayBannerMini", 
			clickAction = ()=>{ L2.Control.ChangeScene("ShopScene", "Layout_BuyDia"); },
			
			imageURL_iOS = "Common/Image/Campaign/Banner/Pay/PayBannerMini_iOS",
			clickAction_iOS = ()=>{ L2.Control.ChangeScene("ShopScene", "Layout_CampaignDetail"); }
		}
	};
	private BannerController.BannerSetting viewingBannerSetting;
	
	public void OnEnable()
	{
		// Random.Range(0, 2) yields 0 or 1, so both entries can appear.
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


	public void ForceBanner(int number)
	{
		// The number must be 0 or 1 for this two-entry array. Later clicks follow the forced
		// entry, because OnClick reads viewingBannerSetting.
		viewingBannerSetting = bannerSetting [ number ];
		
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
}

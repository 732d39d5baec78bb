/*
 * Runs the diamond purchase screen. Initialize binds each pack button to BuyDia with its pack
 * size, binds the terms, support and campaign popups, and pairs platform-specific buttons with
 * Android or iOS. OnActiveLayout shows the balance and swaps in a resume handler that resets
 * Time.timeScale, saving the old one for OnLeaveLayout to restore. It also opens the terms popup
 * until agreement is stored. BuyDia buys through GentlmanStone; on success it shows any campaign
 * popup, sends pay analytics and redraws the balance.
 */
using UnityEngine;
using static com.dornetro.unityLibraries.L2;
using System.Collections.Generic;

public class Layout_BuyDia : L2_LayoutController
{
	private PopupController campaignGetPopup;
	private PopupController campaignGetPopupIOS;
	/// <summary>
	/// Pack sizes that come with a campaign character on iOS. BuyDia uses the value as the
	/// character name passed to GirlSetting.
	/// </summary>
	private Dictionary<int, string> campaignChara = new Dictionary<int, string>(){
		{5600, "MoneyAlice"},
		{11800, "UpstartAlice"},
	};
	/// <summary>
	/// Maps a pack size to the number appended to the payCount analytics event. A size missing here
	/// sends no payCount event.
	/// </summary>
	private Dictionary<int, int> diaPrice = new Dictionary<int, int>(){
		{120, 120},
		{1100, 1000},
		{1180, 1080},
		{2000, 1800},
		{3200, 2800},
		{5600, 4800},
		{11800, 9800}
	};

	/// <summary>
	/// The resume handler that was in place before OnActiveLayout replaced it.
	/// </summary>
	private System.Action onResumeEvent;

	public override void Initialize ()
	{
		campaignGetPopup = GetLayout("Popup_CampaignGet").GetComponent<PopupController>();
		campaignGetPopupIOS = GetLayout("Popup_CampaignGetIOS").GetComponent<PopupController>();
		ClickEvent.SetOnClickEvent(this.Find("Scroll/BigBanner_iOS"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeLayout("Layout_CampaignDetail");
		});

		ClickEvent.SetOnClickEvent(this.Find("Scroll/Button_Tokutei"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			// The popup has two text variants, and the one for the other platform is hidden before
			// it opens.
			if(platformMode == PlatformMode.iOS){
				GetLayout("Popup_Tokutei").Hide("Alpha/Contents/Text");
			}else{
				GetLayout("Popup_Tokutei").Hide("Alpha/Contents/Text_iOS");
			}
			GetLayout("Popup_Tokutei").GetComponent<PopupController>().OpenPopup();
		});

		ClickEvent.SetOnClickEvent(this.Find("Scroll/Info"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			GetLayout("Popup_iOSSupport").GetComponent<PopupController>().OpenPopup();
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Button/Dia_120"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			BuyDia(120);
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Button/Dia_1100"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			BuyDia(1100);
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Button/Dia_1180"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			BuyDia(1180);
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Button/Dia_2000"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			BuyDia(2000);
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Button/Dia_3200"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			BuyDia(3200);
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Button/Dia_5600"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			BuyDia(5600);
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Button/Dia_11800"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			BuyDia(11800);
		});
		// The iOS buttons pass the same sizes as the Android 5600 and 11800 buttons, so BuyDia's
		// campaign handling branches on platform, not on the button.
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Button/Dia_5600iOS"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			BuyDia(5600);
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Button/Dia_11800iOS"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			BuyDia(11800);
		});

		ClickEvent.SetOnClickEvent(campaignGetPopup.Find("Alpha/Contents/Button"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeScene("FarmScene", "Layout_PresentBox", false);
		});
		ClickEvent.SetOnClickEvent(campaignGetPopupIOS.Find("Alpha/Contents/PopupCampaign_ButtoniOS"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeScene("FarmScene", "Layout_PresentBox", false);
		});
		ClickEvent.SetOnClickEvent(GetLayout("Popup_Kiyaku").Find("Alpha/Contents/Kiyaku_ButtonDoui"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			GetLayout("Popup_Kiyaku").GetComponent<PopupController>().ClosePopup();
			// Storing agreement stops OnActiveLayout from opening the terms popup on later visits.
			RaidPlayerPrefs.SetBool("KiyakuDoui", true);
		});
		// Declining stores nothing and leads to Popup_Kiyaku2, whose OK button leaves for the farm
		// scene, so the terms popup opens again next time.
		ClickEvent.SetOnClickEvent(GetLayout("Popup_Kiyaku").Find("Alpha/Contents/Kiyaku_ButtonDouiShinai"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			GetLayout("Popup_Kiyaku").GetComponent<PopupController>().ClosePopup();
			GetLayout("Popup_Kiyaku2").GetComponent<PopupController>().OpenPopup();
		});
		ClickEvent.SetOnClickEvent(GetLayout("Popup_Kiyaku2").Find("Alpha/Contents/Kiyaku_ButtonOK"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			GetLayout("Popup_Kiyaku2").GetComponent<PopupController>().ClosePopup();
			Control.ChangeScene("FarmScene", "Layout_Farm", false);
		});
		ClickEvent.SetOnClickEvent(GetLayout("Popup_iOSSupport").Find("Alpha/Contents/Button"), () => {
			// iOS opens a support mail. Other platforms open a web page with the app ID and UUID
			// as query parameters.
			if(platformMode == PlatformMode.iOS){
				Support.OpenMailerForPaySupport();
			}else{
				Application.OpenURL("http://paysupport.example/info/?app_id="+Globals.GetDornetroAppID() + "&uuid=" + Globals.UUID);
			}
		});

		// Pairs objects with a platform: Android for Dia_1100, BigBanner and the plain 5600/11800
		// buttons; iOS for Dia_1180, BigBanner_iOS and the iOS-suffixed buttons.
		MonoPlatFormObject(PlatformMode.Android, this.Find("Scroll/Button/Dia_1100"));
		MonoPlatFormObject(PlatformMode.iOS, this.Find("Scroll/Button/Dia_1180"));
		MonoPlatFormObject(PlatformMode.Android, this.Find("Scroll/BigBanner"));
		MonoPlatFormObject(PlatformMode.Android, this.Find("Scroll/Button/Dia_11800"));
		MonoPlatFormObject(PlatformMode.Android, this.Find("Scroll/Button/Dia_5600"));
		MonoPlatFormObject(PlatformMode.iOS, this.Find("Scroll/BigBanner_iOS"));
		MonoPlatFormObject(PlatformMode.iOS, this.Find("Scroll/Button/Dia_11800iOS"));
		MonoPlatFormObject(PlatformMode.iOS, this.Find("Scroll/Button/Dia_5600iOS"));
	}

	public override void OnActiveLayout ()
	{
		GlobalLayoutController.SetHeaderActive(true);
		GlobalLayoutController.SetBottomButtonActive(true);
		FindUILabel("Scroll/DiaCount").text = string.Format("{0:#,0}", GentlmanStone.currentStoneCount) + "ダイヤ";

		Sound.PlayBGM_Farm();

		// Saved before it is replaced; OnLeaveLayout puts it back.
		onResumeEvent = Control.GetOnApplicationResumeEvent();
		Control.SetOnApplicationResumeEvent(() => {Time.timeScale = 1;});
		GlobalAction.GameOnResume();
		
		if(!RaidPlayerPrefs.GetBool("KiyakuDoui", false)){
			GetLayout("Popup_Kiyaku").GetComponent<PopupController>().OpenPopup();
		}
	}

	public override void Loop ()
	{
	}

	public override void OnLeaveLayout ()
	{
		Control.SetOnApplicationResumeEvent(onResumeEvent);
	}

	void BuyDia(int buyCount)
	{
		// The retry repeats the purchase with the same pack size.
		GlobalLayoutController.serverErrorRetryAction = () => {BuyDia(buyCount);};
		GlobalLayoutController.ViewConnecting();
		
		GentlmanStone.BuyStone(buyCount, 
		                       () => {
			GlobalLayoutController.HideConnecting();
			// On iOS, only the sizes in campaignChara open a popup, showing the character's wait
			// sprite from its own atlas prefab. On other platforms, 11800 adds 2100 and 5600 adds
			// 1000 to the local count, each with its own image.
			if(platformMode == PlatformMode.iOS){
				if(campaignChara.ContainsKey(buyCount)){
					var g = GirlSetting.GetRealGirlData(campaignChara[buyCount], 0, 1, false);
					var gimg = campaignGetPopupIOS.FindUISprite("Alpha/Contents/GirlImage/GirlImage");
					gimg.atlas = (Asset.Load("UIGirlTexture_" + g.imageFileName + "_Prefab", typeof(GameObject)) as GameObject).GetComponent<UIAtlas>();
					gimg.spriteName = g.imageFileName + "_wait0000";
					gimg.MakePixelPerfect();
					campaignGetPopupIOS.OpenPopup();
				}
			}else{
				if(buyCount == 11800){
					GentlmanStone.currentStoneCount += 2100;
					campaignGetPopup.FindUISprite("Alpha/Contents/Image").spriteName = "PopupCampaign_Image_11800";
					campaignGetPopup.OpenPopup();
				}else if(buyCount == 5600){
					GentlmanStone.currentStoneCount += 1000;
					campaignGetPopup.FindUISprite("Alpha/Contents/Image").spriteName = "PopupCampaign_Image_5600";
					campaignGetPopup.OpenPopup();
				}
			}
			Prize.DownLoadPresentBoxList(() => {});

			// A stored date of 0 sends firstPay. The pay event is sent once per day, because the
			// date is then set to today. For example, a first purchase sends firstPay and pay, and
			// a second purchase on the same day sends neither.
			if(UserData.GetLastPayDate() == 0){
				Analysis.SendActiveUserData("firstPay");
			}
			if(UserData.GetLastPayDate() != com.dornetro.unityLibraries.L2.LGS.Time.Ymd){
				Analysis.SendActiveUserData("pay");
				UserData.SetLastPayDate(com.dornetro.unityLibraries.L2.LGS.Time.Ymd);
			}
			if(diaPrice.ContainsKey(buyCount)){
				Analysis.SendActiveUserData("payCount" + diaPrice[buyCount]);
			}

			// Done last, so the Android campaign bonus added above is included.
			FindUILabel("Scroll/DiaCount").text = string.Format("{0:#,0}", GentlmanStone.currentStoneCount) + "ダイヤ";
		},() => {
			GlobalLayoutController.HideConnecting();
		}
		);
	}
}

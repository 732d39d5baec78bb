/*
 * Runs a battle shop screen that links to other shops and to the diamond purchase screen, and
 * sells long-tap level upgrades for diamonds. Initialize binds the fixed header and popup buttons
 * once. OnActiveLayout turns on the shared header, shows each locked shop button or its Hatena
 * placeholder, and calls SetImage. SetImage draws the balance and long-tap status and rebinds the
 * long-tap button, which fills the SP popup and binds its confirm button to BuyLongTap. A
 * successful BuyLongTap raises the level and calls SetImage again.
 */
using UnityEngine;
using static com.dornetro.unityLibraries.L2;

public class Layout_BattleShop : L2_LayoutController
{
	/// <summary>
	/// Static guard shared by every instance. BuyLongTap sets it before a purchase so a second
	/// confirm tap returns early. Opening the long-tap popup clears it, and so does a server-error
	/// retry.
	/// </summary>
	private static bool antiDoubleClick;

	public override void Initialize ()
	{
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Header/ButtonBack"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeScene("BattleScene", string.Empty, false);
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Header/Button_FarmShop_g"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeLayout("Layout_FarmShop");
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Header/Button_CharaShop_g"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeScene("PowerUpScene", "Layout_AddCharacter", false);
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Header/Button_RaidBossShop_g"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeLayout("Layout_RaidBossShop");
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Header/ShopTop_DiaPlus"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeLayout("Layout_BuyDia");
		});
		ClickEvent.SetOnClickEvent(this.Find("Scroll/Header/Shop_ButtonDiaBuy"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeLayout("Layout_BuyDia");
		});

		ClickEvent.SetOnClickEvent(GetLayout("Popup_BattleShop_Ex").Find("Alpha/Contents/BattleShop_PopupButtonDiaBuy"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeLayout("Layout_BuyDia");
		});
		ClickEvent.SetOnClickEvent(GetLayout("Popup_BattleShop_SP").Find("Alpha/Contents/BattleShop_PopupButtonDiaBuy"), () => {
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			Control.ChangeLayout("Layout_BuyDia");
		});
	}

	public override void OnActiveLayout ()
	{
		GlobalLayoutController.SetHeaderActive(true);
		GlobalLayoutController.SetBottomButtonActive(true);
		Sound.PlayBGM_Farm();
		SetImage();

		// For each pair, exactly one is shown: the real button when its bottom entry (6 here, 4
		// below) is open, otherwise the Hatena placeholder.
		if(GlobalLayoutController.IsBottomOpen(6)){
			Show("Scroll/Header/Button_CharaShop_g");
			Hide("Scroll/Header/Button_CharaShop_Hatena");
		}else{
			Hide("Scroll/Header/Button_CharaShop_g");
			Show("Scroll/Header/Button_CharaShop_Hatena");
		}
		if(GlobalLayoutController.IsBottomOpen(4)){
			Show("Scroll/Header/Button_RaidBossShop_g");
			Hide("Scroll/Header/Button_RaidBossShop_Hatena");
		}else{
			Hide("Scroll/Header/Button_RaidBossShop_g");
			Show("Scroll/Header/Button_RaidBossShop_Hatena");
		}
	}

	public override void Loop ()
	{
	}

	private void SetImage()
	{
		FindUILabel("Scroll/Header/DiaCount").text = string.Format("{0:#,0}", GentlmanStone.currentStoneCount);

		L2_LayoutController spPopupObj = GetLayout("Popup_BattleShop_SP");
		// At the max level there is no next price, so the button is hidden and only the current
		// seconds are shown. Below it, the button shows the next level's price and the status
		// shows current ⇒ next seconds. For example, at level 2 the price is longTapPrice[3] and
		// the status uses longTapSecond[2] and [3].
		if(UserData.GetLongTapLevel() >= BattleSetting.MaxLongTapLevel){
			Hide("Scroll/SpecialItem/LongTap/Button");
			FindUILabel("Scroll/SpecialItem/LongTap/Status").text = "現在：" + BattleSetting.longTapSecond[UserData.GetLongTapLevel()] + "秒";
		}else{
			FindUILabel("Scroll/SpecialItem/LongTap/Button/Label").text = string.Empty + BattleSetting.longTapPrice[UserData.GetLongTapLevel() + 1];
			FindUILabel("Scroll/SpecialItem/LongTap/Status").text = "現在：" + BattleSetting.longTapSecond[UserData.GetLongTapLevel()] + "秒 ⇒ " +  BattleSetting.longTapSecond[UserData.GetLongTapLevel() + 1] + "秒";
		}
		// Rebound on each SetImage call. The popup's texts and confirm button are set inside the
		// handler, so they use the level at the moment of the tap.
		ClickEvent.SetOnClickEvent(this.Find("Scroll/SpecialItem/LongTap/Button"), () => {
			antiDoubleClick = false;
			Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
			spPopupObj.FindUISprite("Alpha/Contents/Image").spriteName = "BattleShop_PopupLongTap";
			spPopupObj.FindUILabel("Alpha/Contents/Price").text = "現在:" + string.Format("{0:#,0}", GentlmanStone.currentStoneCount) + "ダイヤ";
			spPopupObj.FindUILabel("Alpha/Contents/NowDia").text = BattleSetting.longTapPrice[UserData.GetLongTapLevel() + 1] + "ダイヤで購入";
			spPopupObj.GetComponent<PopupController>().OpenPopup();

			ClickEvent.SetOnClickEvent(spPopupObj.Find("Alpha/Contents/BattleShop_PopupButton"), () => {
				Sound.PlaySEAutoChannel(Asset.Load("SE_ButtonTap", typeof(AudioClip)) as AudioClip);
				GetLayout("Popup_BattleShop_SP").GetComponent<PopupController>().ClosePopup();
				BuyLongTap();
			});
		});
	}

	private void BuyLongTap()
	{
		if(antiDoubleClick){
			return;
		}
		antiDoubleClick = true;
		// Reads the next level's price again here, so it matches the level at purchase time.
		if(!GentlmanStone.IsBuyable(BattleSetting.longTapPrice[UserData.GetLongTapLevel() + 1])){
			GlobalLayoutController.ViewDiaTarinaiPopup();
			return;
		}

		// The retry clears the guard first; otherwise the repeated call would return at once.
		GlobalLayoutController.serverErrorRetryAction = () => {
			antiDoubleClick = false;
			BuyLongTap();
		};

		GlobalLayoutController.ViewConnecting();
		// On success, the level goes up by one and SetImage redraws the price, status and balance
		// before the popup closes. On failure, only the server error is shown, and its retry is
		// the action set above.
		GentlmanStone.UseStone(BattleSetting.longTapPrice[UserData.GetLongTapLevel() + 1],
		                       () => {
			UserData.SetLongTapLevel(UserData.GetLongTapLevel() + 1);
			Sound.PlaySEAutoChannel(Asset.Load("SE_okaiage_fukatu", typeof(AudioClip)) as AudioClip, 0.7f);
			Sound.PlaySEAutoChannel(Asset.Load("SE_okaiage_charlotte", typeof(AudioClip)) as AudioClip, 0.7f);
			SetImage();
			GlobalLayoutController.HideConnecting();
			GetLayout("Popup_BattleShop_SP").GetComponent<PopupController>().ClosePopup();
		},() => {
			GlobalLayoutController.ViewServerError();
		}, "spItem", "longTap", string.Empty, string.Empty, string.Empty);

	}
}

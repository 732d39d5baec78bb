/*
 * Drives the shop scenes through the GameTest helpers and checks what results. Run issues text
 * commands such as scene, tap, wait, pause and resume. Printed collects log lines tagged "sound:",
 * "server:", "store:" and "open URL:". Active and Label read the scene graph. Each test first
 * seeds player prefs, user data or the stone count, then loads ShopScene or one of its layouts,
 * because the layouts read that state when they open.
 */
using System;
using System.Text.RegularExpressions;
using com.dornetro.unityLibraries;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Path prefixes for the battle shop, gem shop, spring campaign layout and the long-tap
	/// purchase popup, joined to child paths below.
	/// </summary>
	const string Shop = "LayoutRoot/Layout_BattleShop/Scroll/";
	const string Dia = "LayoutRoot/Layout_BuyDia/Scroll/";
	const string Spring = "LayoutRoot/Layout_SpringCampaign/Scroll/";
	const string SpPopup = "LayoutRoot/Popup_BattleShop_SP/Alpha/Contents/";

	[Theory]
	[InlineData("Layout_BattleShop/Scroll/Header/ButtonBack", "scene: BattleScene", "Layout_Battle")]
	[InlineData("Layout_BattleShop/Scroll/Header/Button_FarmShop_g", null, "Layout_FarmShop")]
	[InlineData("Layout_BattleShop/Scroll/Header/Button_CharaShop_g", "scene: PowerUpScene", "Layout_AddCharacter")]
	[InlineData("Layout_BattleShop/Scroll/Header/Button_RaidBossShop_g", null, "Layout_RaidBossShop")]
	[InlineData("Layout_BattleShop/Scroll/Header/ShopTop_DiaPlus", null, "Layout_BuyDia")]
	[InlineData("Layout_BattleShop/Scroll/Header/Shop_ButtonDiaBuy", null, "Layout_BuyDia")]
	[InlineData("Popup_BattleShop_Ex/Alpha/Contents/BattleShop_PopupButtonDiaBuy", null, "Layout_BuyDia")]
	[InlineData("Popup_BattleShop_SP/Alpha/Contents/BattleShop_PopupButtonDiaBuy", null, "Layout_BuyDia")]
	public void BattleShopButtonsLeadWhereTheySay(string button, string scene, string layout)
	{
		// Both bottom flags are on so no header button is replaced by its Hatena placeholder.
		// "KiyakuDoui" is on so Popup_Kiyaku does not cover Layout_BuyDia.
		L2.RaidPlayerPrefs.SetBool("BottomOpen4", true);
		L2.RaidPlayerPrefs.SetBool("BottomOpen6", true);
		L2.RaidPlayerPrefs.SetBool("KiyakuDoui", true);
		Run("scene ShopScene");
		// OnClick is sent straight to the object instead of through a tap command. The two frames
		// that follow let the sound and the layout or scene change take effect before the asserts.
		Program.At("LayoutRoot/" + button).SendMessage("OnClick");
		Program.Frames(2);
		Assert.Contains("sound: SE_ButtonTap", Printed);
		// Only the back and chara buttons switch scenes, so a null scene skips this check.
		if (scene != null) Assert.Contains(scene, Printed);
		Assert.True(Active("LayoutRoot/" + layout));
	}

	[Fact]
	public void LockedShopsShowTheirPlaceholders()
	{
		// With "BottomOpen4" off and "BottomOpen6" on, only the raid-boss button gives way to its
		// Hatena placeholder. The chara button stays live.
		L2.RaidPlayerPrefs.SetBool("BottomOpen4", false);
		L2.RaidPlayerPrefs.SetBool("BottomOpen6", true);
		Run("scene ShopScene");
		Assert.True(Active(Shop + "Header/Button_CharaShop_g"));
		Assert.False(Active(Shop + "Header/Button_CharaShop_Hatena"));
		Assert.False(Active(Shop + "Header/Button_RaidBossShop_g"));
		Assert.True(Active(Shop + "Header/Button_RaidBossShop_Hatena"));
	}

	[Fact]
	public void LongTapLabelsFollowTheLevelAndTheTopLevelHidesTheButton()
	{
		UserData.SetLongTapLevel(1);
		Run("scene ShopScene");
		// At level 1 the next upgrade costs 200, and the status shows the current and the next
		// duration.
		Assert.Equal("200", Label(Shop + "SpecialItem/LongTap/Button/Label"));
		Assert.Equal("現在：4秒 ⇒ 3秒", Label(Shop + "SpecialItem/LongTap/Status"));

		// At the top level the buy button is hidden and the status shows only the current
		// duration.
		UserData.SetLongTapLevel(BattleSetting.MaxLongTapLevel);
		Run("scene ShopScene");
		Assert.False(Active(Shop + "SpecialItem/LongTap/Button"));
		Assert.Equal("現在：2秒", Label(Shop + "SpecialItem/LongTap/Status"));
	}

	[Fact]
	public void BuyingTheLongTapSpendsGemsAtTheServerAndRaisesTheLevel()
	{
		UserData.SetLongTapLevel(0);
		// The price at level 0 is 100, so 1150 leaves 1050. The popup, header and button label all
		// refresh from the new count and the new level.
		GentlmanStone.currentStoneCount = 1150;
		Run("scene ShopScene", "tap " + Shop + "SpecialItem/LongTap/Button");
		Assert.Equal("現在:1,150ダイヤ", Label(SpPopup + "Price"));
		Assert.Equal("100ダイヤで購入", Label(SpPopup + "NowDia"));
		Run("tap " + SpPopup + "BattleShop_PopupButton");
		// The price and a log string go to the stone-use endpoint. The user id is empty here.
		Assert.Contains("server: /app_api/stone/use.php {\"user_id\":\"\",\"price\":\"100\",\"log\":\"spItem,longTap,,,\"}", Printed);
		Assert.Equal(1050, GentlmanStone.currentStoneCount);
		Assert.Equal(1, UserData.GetLongTapLevel());
		Assert.Equal("1,050", Label(Shop + "Header/DiaCount"));
		Assert.Equal("200", Label(Shop + "SpecialItem/LongTap/Button/Label"));
		Assert.False(Active("LayoutRoot/Popup_BattleShop_SP"));
		Assert.False(Active("GlobalLayout/Connecting"));
		Assert.Contains("sound: SE_okaiage_charlotte volume 0.7", Printed);
	}

	[Fact]
	public void LongTapWithoutEnoughGemsOpensThatPopup()
	{
		UserData.SetLongTapLevel(0);
		// 99 is one short of the 100 price. The shortfall popup opens before any request is sent,
		// so the level stays 0.
		GentlmanStone.currentStoneCount = 99;
		Run("scene ShopScene", "tap " + Shop + "SpecialItem/LongTap/Button", "tap " + SpPopup + "BattleShop_PopupButton");
		Assert.True(Active("GlobalLayout/Popup_DiaTarinai"));
		Assert.Equal(0, UserData.GetLongTapLevel());
		Assert.DoesNotContain("server:", Printed);
	}

	[Fact]
	public void AServerErrorOpensTheErrorPopupAndItsRetryBuys()
	{
		UserData.SetLongTapLevel(0);
		GentlmanStone.currentStoneCount = 100;
		// With the server down, the purchase fails before the stone count or the level change.
		StopServer();
		Run("scene ShopScene", "tap " + Shop + "SpecialItem/LongTap/Button", "tap " + SpPopup + "BattleShop_PopupButton");
		Assert.True(Active("GlobalLayout/Popup_ServerError"));
		Assert.Equal(100, GentlmanStone.currentStoneCount);
		Assert.Equal(0, UserData.GetLongTapLevel());

		// Restoring the base URL lets the retry button resend the same purchase: 100 becomes 0 and
		// the level becomes 1.
		Environment.SetEnvironmentVariable("LGS_BASE_URL", serverUrl);
		Run("tap GlobalLayout/Popup_ServerError/ButtonRetry");
		Assert.False(Active("GlobalLayout/Popup_ServerError"));
		Assert.Equal(0, GentlmanStone.currentStoneCount);
		Assert.Equal(1, UserData.GetLongTapLevel());
	}

	[Fact]
	public void TheTermsShowUntilAcceptedAndDecliningLeadsToTheFarm()
	{
		// Declining the terms leads through Popup_Kiyaku2 to the farm. Accepting them is
		// remembered, so reopening the gem shop no longer shows Popup_Kiyaku.
		L2.RaidPlayerPrefs.SetBool("KiyakuDoui", false);
		Run("scene ShopScene Layout_BuyDia", "tap LayoutRoot/Popup_Kiyaku/Alpha/Contents/Kiyaku_ButtonDouiShinai");
		Assert.True(Active("LayoutRoot/Popup_Kiyaku2"));
		Run("tap LayoutRoot/Popup_Kiyaku2/Alpha/Contents/Kiyaku_ButtonOK");
		Assert.True(Active("LayoutRoot/Layout_Farm"));

		Run("scene ShopScene Layout_BuyDia");
		Assert.True(Active("LayoutRoot/Popup_Kiyaku"));
		Run("tap LayoutRoot/Popup_Kiyaku/Alpha/Contents/Kiyaku_ButtonDoui");
		Assert.False(Active("LayoutRoot/Popup_Kiyaku"));
		Run("scene ShopScene Layout_BuyDia");
		Assert.False(Active("LayoutRoot/Popup_Kiyaku"));
	}

	[Fact]
	public void AnUnpaidPackLeavesTheGems()
	{
		// The store answers unpaid by default, so the count stays 7, the label matches it and the
		// Connecting overlay is cleared.
		GentlmanStone.currentStoneCount = 7;
		Run("scene ShopScene Layout_BuyDia", "tap " + Dia + "Button/Dia_120");
		Assert.Contains("store: purchase gem_120 asked, answer unpaid", Printed);
		Assert.Equal(7, GentlmanStone.currentStoneCount);
		Assert.Equal("7ダイヤ", Label(Dia + "DiaCount"));
		Assert.False(Active("GlobalLayout/Connecting"));
	}

	[Fact]
	public void PaidCampaignPacksAddTheAndroidBonusAndReportThePayments()
	{
		StoreBilling.answerPaid = true;
		// A last pay date of 0 makes this the first payment. After it, the date becomes today's
		// Ymd.
		UserData.SetLastPayDate(0);
		Run("scene ShopScene Layout_BuyDia", "tap " + Dia + "Button/Dia_5600");
		// On Android the 5600 pack grants 6600, a bonus of 1000. The 11800 pack below adds 11800 +
		// 2100.
		Assert.Equal(6600, GentlmanStone.currentStoneCount);
		Assert.True(Active("LayoutRoot/Popup_CampaignGet"));
		Assert.Equal("PopupCampaign_Image_5600", Get<UISprite>("LayoutRoot/Popup_CampaignGet/Alpha/Contents/Image").spriteName);
		Assert.Equal("6,600ダイヤ", Label(Dia + "DiaCount"));
		Assert.Equal(L2.LGS.Time.Ymd, UserData.GetLastPayDate());
		Assert.Contains("server: /app_api/present/list.php", Printed);

		Run("tap " + Dia + "Button/Dia_11800");
		Assert.Equal(6600 + 11800 + 2100, GentlmanStone.currentStoneCount);
		Assert.Equal("PopupCampaign_Image_11800", Get<UISprite>("LayoutRoot/Popup_CampaignGet/Alpha/Contents/Image").spriteName);
		// Over two payments, firstPay and pay are each reported once, and the payCount targets
		// appear as well.
		Assert.Single(Regex.Matches(Printed, "\"target\":\"firstPay\""));
		Assert.Single(Regex.Matches(Printed, "\"target\":\"pay\""));
		Assert.Contains("\"target\":\"payCount4800\"", Printed);
		Assert.Contains("\"target\":\"payCount9800\"", Printed);

		// The campaign popup's button leads to the present box, matching the present list
		// requested after payment.
		Run("tap LayoutRoot/Popup_CampaignGet/Alpha/Contents/Button");
		Assert.True(Active("LayoutRoot/Layout_PresentBox"));
	}

	[Fact]
	public void OnIOSTheCampaignPackOpensTheGirlPopupAndEachPlatformHasItsOwnObjects()
	{
		// On iOS the Android pack buttons and banner are hidden. The 5600iOS pack grants exactly
		// 5600 with no bonus and opens the girl popup instead.
		L2.platformMode = L2.PlatformMode.iOS;
		StoreBilling.answerPaid = true;
		Run("scene ShopScene Layout_BuyDia");
		Assert.False(Active(Dia + "Button/Dia_5600"));
		Assert.False(Active(Dia + "Button/Dia_1100"));
		Assert.False(Active(Dia + "BigBanner"));
		Run("tap " + Dia + "Button/Dia_5600iOS");
		Assert.Equal(5600, GentlmanStone.currentStoneCount);
		UISprite girl = Get<UISprite>("LayoutRoot/Popup_CampaignGetIOS/Alpha/Contents/GirlImage/GirlImage");
		Assert.Equal("MoneyAlice_wait0000", girl.spriteName);
		Assert.Equal("UIGirlTexture_MoneyAlice_Prefab", girl.atlas.name);
		Assert.True(Active("LayoutRoot/Popup_CampaignGetIOS"));

		// The Tokutei popup and the support button differ per platform. iOS shows Text_iOS and
		// opens a mail link carrying the UUID. Android shows Text and opens a web page with the
		// UUID.
		Run("tap " + Dia + "Button_Tokutei", "tap " + Dia + "Info", "tap LayoutRoot/Popup_iOSSupport/Alpha/Contents/Button");
		Assert.False(Active("LayoutRoot/Popup_Tokutei/Alpha/Contents/Text"));
		Assert.True(Active("LayoutRoot/Popup_Tokutei/Alpha/Contents/Text_iOS"));
		Assert.Contains("open URL: mailto:paysupport@paysupport.example?body=UUID%3A%20" + Globals.UUID, Printed);
		Run("tap " + Dia + "BigBanner_iOS");
		Assert.True(Active("LayoutRoot/Layout_CampaignDetail"));

		L2.platformMode = L2.PlatformMode.Android;
		Run("scene ShopScene Layout_BuyDia", "tap " + Dia + "Button_Tokutei", "tap " + Dia + "Info", "tap LayoutRoot/Popup_iOSSupport/Alpha/Contents/Button");
		Assert.False(Active(Dia + "Button/Dia_5600iOS"));
		Assert.True(Active("LayoutRoot/Popup_Tokutei/Alpha/Contents/Text"));
		Assert.False(Active("LayoutRoot/Popup_Tokutei/Alpha/Contents/Text_iOS"));
		Assert.Contains("open URL: http://paysupport.example/info/?app_id=raid&uuid=" + Globals.UUID, Printed);
	}

	[Fact]
	public void TheGemShopSwapsTheResumeHandlerAndRestoresItOnLeave()
	{
		// A fresh lambda gives a distinct reference, so NotSame and Same can tell whether the gem
		// shop replaced the handler and whether leaving put the same one back.
		System.Action before = () => { };
		Run("scene ShopScene");
		L2.Control.SetOnApplicationResumeEvent(before);
		Run("tap " + Shop + "Header/ShopTop_DiaPlus");
		Assert.NotSame(before, L2.Control.GetOnApplicationResumeEvent());
		// The gem shop's resume handler sets the time scale back to 1 after a pause and resume.
		Time.timeScale = 0;
		Run("pause", "resume");
		Assert.Equal(1, Time.timeScale);
		L2.Control.ChangeLayout("Layout_BattleShop");
		Assert.Same(before, L2.Control.GetOnApplicationResumeEvent());
	}

	[Fact]
	public void TheSpringCountdownShowsTwoUnitsAndStopsAtZero()
	{
		// A start time of 0 yields two days and 23 hours left. Both rest-time labels show the same
		// text.
		L2.RaidPlayerPrefs.SetInt("StartDashCampaignStartTime", 0);
		Run("scene ShopScene Layout_SpringCampaign");
		Assert.Equal("あと2日23時間", Label(Spring + "RestTime1"));
		Assert.Equal(Label(Spring + "RestTime1"), Label(Spring + "RestTime2"));

		foreach ((int left, string pattern) in new[] { (3700, "^あと1時間1分$"), (150, "^あと2分2\\d秒$"), (30, "^あと2\\d秒$"), (-100, "^あと0秒$") })
		{
			// The start time is set three days minus `left` seconds ago, leaving `left` seconds.
			// For 3700 that is 1 hour 1 minute 40 seconds, shown as two units, "1時間1分". For 150
			// and 30, the 1.5-second wait means only the leading digit of the seconds is fixed.
			// For -100 the label stops at "0秒" instead of going negative.
			L2.RaidPlayerPrefs.SetInt("StartDashCampaignStartTime", (int)(L2.LGS.Time.GetUnixTime() - 3 * 24 * 60 * 60 + left));
			Run("scene ShopScene Layout_SpringCampaign", "wait 1.5");
			Assert.Matches(pattern, Label(Spring + "RestTime1"));
		}
	}

	[Fact]
	public void ASpringBundleBoughtWithGemsGrantsItsRewardsAndStaysHidden()
	{
		// The flag is reset so the 2800 bundle's button shows.
		UserData.SetCampaignItemBought("2016StartDashCampaign_2800", false);
		// 3000 − 2800 leaves 200. The purchase also adds 300000 gold and sets the Girl_BigKaguya
		// and MainShopDesign_BillBath flags.
		GentlmanStone.currentStoneCount = 3000;
		int gold = L2.RaidPlayerPrefs.GetInt("GoldCount");
		Run("scene ShopScene Layout_SpringCampaign", "tap " + Spring + "Button2800");
		Assert.Equal("現在：3,000ダイヤ", Label("LayoutRoot/Popup_SpringCampaign2800/Alpha/Contents/NowDia"));
		Run("tap LayoutRoot/Popup_SpringCampaign2800/Alpha/Contents/PopupButtonBuy");
		Assert.Contains("\"price\":\"2800\",\"log\":\"2016StartDashCampaign,2800\"", Printed);
		Assert.Equal(200, GentlmanStone.currentStoneCount);
		Assert.Equal(gold + 300000, L2.RaidPlayerPrefs.GetInt("GoldCount"));
		Assert.True(L2.RaidPlayerPrefs.GetBool("Girl_BigKaguya", false));
		Assert.True(L2.RaidPlayerPrefs.GetBool("MainShopDesign_BillBath", false));
		Assert.True(Active("LayoutRoot/Popup_SpringCampaign2800Buy"));
		// The bought flag keeps the button hidden after the scene reloads.
		Assert.False(Active(Spring + "Button2800"));
		Run("scene ShopScene Layout_SpringCampaign");
		Assert.False(Active(Spring + "Button2800"));
		Run("scene ShopScene Layout_SpringCampaign");
		// After the reload the bought popup is sent OnClick directly. Its second button leads to
		// the shop design layout.
		Program.At("LayoutRoot/Popup_SpringCampaign2800Buy/Alpha/Contents/PopupButton2").SendMessage("OnClick");
		Program.Frames(2);
		Assert.True(Active("LayoutRoot/Layout_ShopDesignChange"));
	}

	[Fact]
	public void ASpringBundleWithoutEnoughGemsOpensThatPopup()
	{
		UserData.SetCampaignItemBought("2016StartDashCampaign_500", false);
		// 499 is one short of 500. The buy popup closes and the shortfall popup opens, while the
		// gems and the button stay as they were.
		GentlmanStone.currentStoneCount = 499;
		Run("scene ShopScene Layout_SpringCampaign", "tap " + Spring + "Button500", "tap LayoutRoot/Popup_SpringCampaign500/Alpha/Contents/PopupButtonBuy");
		Assert.True(Active("GlobalLayout/Popup_DiaTarinai"));
		Assert.False(Active("LayoutRoot/Popup_SpringCampaign500"));
		Assert.Equal(499, GentlmanStone.currentStoneCount);
		Assert.True(Active(Spring + "Button500"));
	}
}

/*
 * Builds the scenes and prefabs in code: Register stores one factory per scene name in
 * PlayerLoop.scenes and one per resource path in Resources, so each call builds new objects. Make
 * parses name:Component:… specs and slash paths below them, AddComponents resolves the component
 * names, and Scene puts the layouts under a new LayoutRoot beside a GlobalLayout.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes and prefabs that Unity would load, made in code with just the objects the scripts look up.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		PlayerLoop.scenes["InitScene"] = () => Scene(Make("Layout_Init:Layout_Init", "Init_Period_1", "Init_Period_2", "Init_Period_3"));
		// Paths that share a prefix, such as the Scroll/Header ones, reuse the objects already
		// made, so all these buttons sit under one Header; the order of the list sets the order of
		// the siblings.
		PlayerLoop.scenes["ShopScene"] = () => Scene(
			Make("Layout_BattleShop:Layout_BattleShop",
				"Scroll/Header/ButtonBack", "Scroll/Header/Button_FarmShop_g", "Scroll/Header/Button_CharaShop_g", "Scroll/Header/Button_CharaShop_Hatena",
				"Scroll/Header/Button_RaidBossShop_g", "Scroll/Header/Button_RaidBossShop_Hatena", "Scroll/Header/ShopTop_DiaPlus", "Scroll/Header/Shop_ButtonDiaBuy",
				"Scroll/Header/DiaCount:UILabel", "Scroll/SpecialItem/LongTap/Button", "Scroll/SpecialItem/LongTap/Button/Label:UILabel", "Scroll/SpecialItem/LongTap/Status:UILabel"),
			Popup("Popup_BattleShop_Ex", "BattleShop_PopupButtonDiaBuy"),
			Popup("Popup_BattleShop_SP", "BattleShop_PopupButtonDiaBuy", "Image:UISprite", "Price:UILabel", "NowDia:UILabel", "BattleShop_PopupButton"),
			Make("Layout_BuyDia:Layout_BuyDia", "Scroll/DiaCount:UILabel", "Scroll/BigBanner", "Scroll/BigBanner_iOS", "Scroll/Button_Tokutei", "Scroll/Info",
				"Scroll/Button/Dia_120", "Scroll/Button/Dia_1100", "Scroll/Button/Dia_1180", "Scroll/Button/Dia_2000", "Scroll/Button/Dia_3200",
				"Scroll/Button/Dia_5600", "Scroll/Button/Dia_11800", "Scroll/Button/Dia_5600iOS", "Scroll/Button/Dia_11800iOS"),
			Popup("Popup_CampaignGet", "Button", "Image:UISprite"),
			Popup("Popup_CampaignGetIOS", "PopupCampaign_ButtoniOS", "GirlImage/GirlImage:UISprite"),
			Popup("Popup_Tokutei", "Text", "Text_iOS"),
			Popup("Popup_iOSSupport", "Button"),
			Popup("Popup_Kiyaku", "Kiyaku_ButtonDoui", "Kiyaku_ButtonDouiShinai"),
			Popup("Popup_Kiyaku2", "Kiyaku_ButtonOK"),
			Make("Layout_SpringCampaign:Layout_SpringCampaign", "Scroll/ButtonBack", "Scroll/ButtonDiaBuy", "Scroll/DiaPlus", "Scroll/Button500", "Scroll/Button2800",
				"Scroll/DiaCount:UILabel", "Scroll/RestTime1:UILabel", "Scroll/RestTime2:UILabel"),
			Popup("Popup_SpringCampaign500", "NowDia:UILabel", "PopupButtonBuy"),
			Popup("Popup_SpringCampaign2800", "NowDia:UILabel", "PopupButtonBuy"),
			Popup("Popup_SpringCampaign500Buy", "PopupButton1"),
			Popup("Popup_SpringCampaign2800Buy", "PopupButton2"),
			Make("Layout_FarmShop:L2_LayoutController", "Kirakira:FarmShopKirakiraAnimation", "Target:FarmShopTargetAnimation"),
			Make("Layout_RaidBossShop:L2_LayoutController"),
			Make("Layout_CampaignDetail:L2_LayoutController"));
		// A spec can list several components, and they are added in the order given, so Banner
		// gets UITexture and then BannerController.
		PlayerLoop.scenes["FarmScene"] = () => Scene(
			Make("Layout_Farm:L2_LayoutController", "Banner:UITexture:BannerController", "MiniBanner:UITexture:MiniBannerController",
				"Fukidashi:CampaignFukidashiController", "Fukidashi/Image:UISprite"),
			Make("Layout_PresentBox:L2_LayoutController"),
			Make("Layout_ShopDesignChange:L2_LayoutController"));
		PlayerLoop.scenes["PowerUpScene"] = () => Scene(
			Make("Layout_AddExCharacter:L2_LayoutController"),
			Make("Layout_AddCharacter:L2_LayoutController"),
			Make("Layout_MemberEdit:L2_LayoutController"));
		PlayerLoop.scenes["BattleScene"] = () => Scene(
			Make("Layout_Battle:L2_LayoutController", "Effects/AttackEffect:AttackEffectController", "Effects/AttackEffect/Image:SpriteRenderer"));

		// Each prefab is registered under its resource path as a factory that builds new objects
		// each time it is called.
		Resources.Register("Common/Image/Campaign/Popup_CampaignPromotion", () => Make("Popup_CampaignPromotion:Popup_CampaignPromotionController",
			"AlphaGray:UISprite", "Alpha:UIWidget", "Alpha/Contents/PopupBanner", "Alpha/Contents/PopupBanner_iOS",
			"Alpha/Contents/PopupButton", "Alpha/Contents/PopupButton_iOS", "Alpha/Contents/PopupPeke"));
		Resources.Register("Common/Image/Campaign/Popup_ExCharacterPromotion", () => Make("Popup_ExCharacterPromotion:Popup_ExCharacterPromotionController",
			"AlphaGray:UISprite", "Alpha:UIWidget", "Alpha/Contents/PopupButton", "Alpha/Contents/PopupPeke"));
		// There is one atlas prefab for each entry in the girl table as it stands when Register
		// runs: MoneyAlice gets UIGirlTexture_MoneyAlice_Prefab.
		foreach (GirlSetting.GirlSettingBase girl in GirlSetting.girlSetting.Values)
		{
			string name = "UIGirlTexture_" + girl.imageFileName + "_Prefab";
			Resources.Register(name, () => Make(name + ":UIAtlas"));
		}
	}

	/// <summary>
	/// The layout root holding the layouts and popups, the first layout first, and the GlobalLayout.
	/// </summary>
	static void Scene(params GameObject[] layouts)
	{
		// The layouts are made as arguments before this line runs, so they start as root objects;
		// they are then moved under LayoutRoot in argument order, which puts the first layout
		// first.
		Transform root = Make("LayoutRoot:L2_LayoutRoot").transform;
		foreach (GameObject layout in layouts)
		{
			layout.transform.parent = root;
		}
		// GlobalLayout is a separate root beside LayoutRoot and is made after it; the last path
		// makes Popup_ServerError with ButtonRetry inside it.
		Make("GlobalLayout:GlobalLayoutController", "Header", "BottomButton", "Connecting", "Popup_DiaTarinai", "Popup_ServerError/ButtonRetry");
	}

	static GameObject Popup(string name, params string[] contents)
	{
		// Popup contents go under Alpha/Contents: Popup("Popup_Kiyaku2", "Kiyaku_ButtonOK") makes
		// Popup_Kiyaku2 with a PopupController and Alpha/Contents/Kiyaku_ButtonOK.
		return Make(name + ":PopupController", contents.Select(path => "Alpha/Contents/" + path).ToArray());
	}

	/// <summary>
	/// "name:Component:…" makes the object, then each path below it, its parts made as needed and the
	/// components named after a ':' added to its end.
	/// </summary>
	static GameObject Make(string spec, params string[] paths)
	{
		string[] parts = spec.Split(':');
		GameObject made = new GameObject(parts[0]);
		AddComponents(made, parts);
		// Each path is split at ':' into the slash path and its component names, for example
		// Scroll/DiaCount:UILabel.
		foreach (string[] path in paths.Select(p => p.Split(':')))
		{
			Transform at = made.transform;
			foreach (string name in path[0].Split('/'))
			{
				// Find with a single name looks only at direct children, so a part that already
				// exists is reused and a missing one is made and parented here.
				Transform child = at.Find(name);
				if (child == null)
				{
					child = new GameObject(name).transform;
					child.parent = at;
				}
				at = child;
			}
			AddComponents(at.gameObject, path);
		}
		return made;
	}

	static void AddComponents(GameObject target, string[] parts)
	{
		foreach (string typeName in parts.Skip(1))
		{
			// The name is tried in UILabel's assembly, then in UnityEngine's with the UnityEngine.
			// prefix, then in the game's own assembly; the first match wins.
			target.AddComponent(typeof(UILabel).Assembly.GetType(typeName) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + typeName) ?? typeof(Layout_Init).Assembly.GetType(typeName));
		}
	}
}

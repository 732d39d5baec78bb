using System;
using System.Collections.Generic;
using System.Linq;
using com.dornetro.unityLibraries;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
	/// <summary>
	/// Runs frames for the seconds given and reads the value after each.
	/// </summary>
	static List<float> Sample(float seconds, Func<float> read)
	{
		List<float> values = new List<float>();
		for (int i = 0; i < Math.Round(seconds * 30); i++)
		{
			PlayerLoop.Frame();
			values.Add(read());
		}
		return values;
	}

	[Fact]
	public void TheLoadingDotsCountUpThenBlankEveryHalfSecond()
	{
		Run("scene InitScene");
		List<float> dots = Sample(4, () => Enumerable.Range(1, 3).Count(i => Active("LayoutRoot/Layout_Init/Init_Period_" + i)));
		List<float> steps = dots.Where((d, i) => i == 0 || d != dots[i - 1]).ToList();
		Assert.Equal(new float[] { 0, 1, 2, 3, 0, 1, 2, 3 }, steps.Take(8));
	}

	[Fact]
	public void ABannerTapGoesToItsEntrysSceneAndLayout()
	{
		Run("scene FarmScene");
		string image = Get<UITexture>("LayoutRoot/Layout_Farm/Banner").mainTexture.name;
		Run("tap LayoutRoot/Layout_Farm/Banner");
		string layout = new Dictionary<string, string> { { "ExBanner", "Layout_AddExCharacter" }, { "PayBanner", "Layout_BuyDia" }, { "StaminBoosterBanner", "Layout_RaidBossShop" } }[image];
		Assert.True(Active("LayoutRoot/" + layout));
	}

	[Fact]
	public void OnIOSTheMiniBannerUsesTheIOSImageAndActionOnlyWhereSet()
	{
		L2.platformMode = L2.PlatformMode.iOS;
		Run("scene FarmScene");
		MiniBannerController banner = Get<MiniBannerController>("LayoutRoot/Layout_Farm/MiniBanner");
		banner.ForceBanner(1);
		Assert.Equal("PayBannerMini_iOS", Get<UITexture>("LayoutRoot/Layout_Farm/MiniBanner").mainTexture.name);
		Run("tap LayoutRoot/Layout_Farm/MiniBanner");
		Assert.True(Active("LayoutRoot/Layout_CampaignDetail"));

		Run("scene FarmScene");
		Get<MiniBannerController>("LayoutRoot/Layout_Farm/MiniBanner").ForceBanner(0);
		Assert.Equal("ExBannerMini", Get<UITexture>("LayoutRoot/Layout_Farm/MiniBanner").mainTexture.name);
		Run("tap LayoutRoot/Layout_Farm/MiniBanner");
		Assert.True(Active("LayoutRoot/Layout_AddExCharacter"));
	}

	[Fact]
	public void TheSpeechBubbleBobsUpAndDownForeverWithTheIOSSprite()
	{
		L2.platformMode = L2.PlatformMode.iOS;
		Run("scene FarmScene");
		Transform image = Program.At("LayoutRoot/Layout_Farm/Fukidashi/Image").transform;
		Assert.Equal("Fukidashi_iOS", image.GetComponent<UISprite>().spriteName);
		List<float> y = Sample(4, () => image.localPosition.y);
		Assert.InRange(y.Take(60).Max(), 4.9f, 5);
		Assert.InRange(y.Skip(45).Take(30).Min(), 0, 0.1f);
		Assert.InRange(y.Skip(60).Max(), 4.9f, 5);
	}

	[Fact]
	public void TheFarmShopArrowBouncesAndTheSparklePopsInAndOutAgain()
	{
		Run("scene ShopScene Layout_FarmShop");
		Transform arrow = Program.At("LayoutRoot/Layout_FarmShop/Target").transform;
		Transform sparkle = Program.At("LayoutRoot/Layout_FarmShop/Kirakira").transform;
		List<Vector3> positions = new List<Vector3>();
		List<float> y = Sample(3, () => arrow.localPosition.y);
		List<float> scales = Sample(12, () =>
		{
			positions.Add(sparkle.localPosition);
			return sparkle.localScale.x;
		});
		Assert.Equal(-80, arrow.localPosition.x);
		Assert.InRange(y.Max(), -20.5f, -20);
		Assert.InRange(y.Min(), -55, -54);
		Assert.True(y.Count(v => v > -21) >= 3);
		Assert.InRange(scales.Max(), 0.7f, 1.5f);
		Assert.Contains(0, scales);
		Assert.All(positions, p => Assert.True(p.x >= -100 && p.x < 100 && p.y >= -30 && p.y < 70));
		Assert.True(positions.Distinct().Count() >= 2);
	}

	[Fact]
	public void AttackEffectsPlayTheirFramesFromAPoolAndReuseTheOldest()
	{
		Run("scene BattleScene",
			"set AttackEffectController.baseObject LayoutRoot/Layout_Battle/Effects/AttackEffect",
			"set AttackEffectController.parentTransform LayoutRoot/Layout_Battle/Effects",
			"call AttackEffectController.Initialize", "call AttackEffectController.MakeSpriteCache",
			"set AttackEffectController.enableEffect false", "call AttackEffectController.SetNewStart Hit 1,2,3");
		Transform effects = Program.At("LayoutRoot/Layout_Battle/Effects").transform;
		List<GameObject> pool = Enumerable.Range(1, 20).Select(i => effects.GetChild(i).gameObject).ToList();
		Assert.DoesNotContain(pool, o => o.activeSelf);

		AttackEffectController.enableEffect = true;
		AttackEffectController.SetNewStart("Hit", new Vector3(1, 2, 3));
		Assert.Contains("sound: SE_Hit volume 0.8", Printed);
		SpriteRenderer frame = pool[0].transform.Find("Image").GetComponent<SpriteRenderer>();
		List<string> frames = new List<string> { frame.sprite.name };
		while (pool[0].activeSelf)
		{
			PlayerLoop.Frame();
			if (frame.sprite.name != frames.Last()) frames.Add(frame.sprite.name);
		}
		Assert.Equal(new[] { "Hit_1", "Hit_2", "Hit_3", "Hit_4", "Hit_5" }, frames);

		AttackEffectController.SetNewStart("Hit", new Vector3(0, 0, 0));
		PlayerLoop.Frame();
		for (int i = 1; i < 20; i++) AttackEffectController.SetNewStart("Hit", new Vector3(i, 0, 0));
		AttackEffectController.SetNewStart("Hit", new Vector3(99, 0, 0));
		Assert.All(pool, o => Assert.True(o.activeSelf));
		Assert.Equal(99, pool[0].transform.localPosition.x);
		Assert.Equal(1, pool[1].transform.localPosition.x);
	}

	[Theory]
	[InlineData("Popup_CampaignPromotionController", "PopupButton", false, "Layout_BuyDia")]
	[InlineData("Popup_CampaignPromotionController", "PopupButton_iOS", true, "Layout_CampaignDetail")]
	[InlineData("Popup_CampaignPromotionController", "PopupPeke", false, "Layout_Farm")]
	[InlineData("Popup_ExCharacterPromotionController", "PopupButton", false, "Layout_AddExCharacter")]
	[InlineData("Popup_ExCharacterPromotionController", "PopupPeke", false, "Layout_Farm")]
	public void PromotionPopupsFadeAndPopInAndTheirButtonsLeadOn(string controller, string button, bool iOS, string layout)
	{
		if (iOS) L2.platformMode = L2.PlatformMode.iOS;
		Run("scene FarmScene");
		(controller == "Popup_CampaignPromotionController" ? (Action)Popup_CampaignPromotionController.SetWindow : Popup_ExCharacterPromotionController.SetWindow)();
		string popup = "LayoutRoot/" + controller.Replace("Controller", "(Clone)");
		Program.Frames(1);
		UIWidget alpha = Get<UIWidget>(popup + "/Alpha");
		UISprite gray = Get<UISprite>(popup + "/AlphaGray");
		Assert.Equal(0, alpha.alpha);
		List<float> scales = Sample(1, () => alpha.transform.localScale.x);
		Assert.InRange(scales.Max(), 1.03f, 1.05f);
		Assert.Equal(1, scales.Last());
		Assert.Equal(1, alpha.alpha);
		Assert.Equal(0.5f, gray.alpha);
		if (controller == "Popup_CampaignPromotionController")
		{
			Assert.NotEqual(iOS, Active(popup + "/Alpha/Contents/PopupButton"));
			Assert.Equal(iOS, Active(popup + "/Alpha/Contents/PopupBanner_iOS"));
		}

		Run("tap " + popup + "/Alpha/Contents/" + button);
		Assert.Contains("sound: SE_ButtonTap", Printed);
		Assert.DoesNotContain(PlayerLoop.RootObjects(), o => o.name == "LayoutRoot" && o.transform.Find(popup.Substring(11)) != null);
		Assert.True(Active("LayoutRoot/" + layout));
	}
}

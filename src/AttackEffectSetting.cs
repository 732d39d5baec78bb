using System.Collections.Generic;

public class AttackEffectSetting
{
	public class EffectSettingBase
	{
		public string soundFileName;
		public float soundVolume;
		public int frameCount;
	}

	/// <summary>
	/// By effect name; the frames are the sprites name_1 to name_frameCount.
	/// </summary>
	public static Dictionary<string, EffectSettingBase> effectSetting = new Dictionary<string, EffectSettingBase>
	{
		{ "Hit", new EffectSettingBase { soundFileName = "SE_Hit", soundVolume = 0.8f, frameCount = 5 } }
	};
}

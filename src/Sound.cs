using UnityEngine;
using com.dornetro.unityLibraries;

/// <summary>
/// The game's sounds, on the library's channels; the farm music loops on channel 0.
/// </summary>
public class Sound : L2.Sound
{
	/// <summary>
	/// Goes on without restarting when the farm music is already playing.
	/// </summary>
	public static void PlayBGM_Farm()
	{
		AudioClip clip = L2.Asset.Load("BGM_Farm") as AudioClip;
		if (Channel(0).isPlaying && Channel(0).clip == clip)
		{
			return;
		}
		Play(0, clip, 1, true);
	}

	public static void AttackEffectSE(AudioClip clip, int channel, float volume)
	{
		Play(channel, clip, volume, false);
	}
}

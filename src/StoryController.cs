/*
 * Declares the state for a scene that shows lines of text beside character portraits. Static
 * fields hold the keyed string tables, the readiness flags, and a current id and callback that
 * every instance shares. Instance fields hold widget and sprite references for each portrait's
 * parts, the current line position, saved audio settings, and per-character flags and timers for
 * eye and lip animation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.dornetro.okumono;
public partial class StoryController : MonoBehaviour
{
	/// <summary>
	/// Static, so these tables and flags are shared by every instance of the class rather than held
	/// per component.
	/// </summary>
	public static Dictionary<string ,string[]> storyData;
	public static Dictionary<string ,string> storyTitle;
	public static bool isReady;
	static string viewStoryId;
	static Action finishAction;
	public static bool isEnable;
	/// <summary>
	/// Fields without initializers start at their defaults: null for references, 0 for numbers and
	/// false for flags.
	/// </summary>
	Transform TF;
	UIWidget Alpha;
	UISprite White;
	GameObject TextWindowGO;
	UILabel mainText;
	GameObject NameBaseGO;
	UILabel nameText;
	GameObject KyoukaGO;
	UISprite KyoukaBase;
	UISprite KyoukaEye;
	UISprite KyoukaEyeblow;
	UISprite KyoukaHoho;
	UISprite KyoukaLip;
	GameObject KyoukaSoloGO;
	UISprite KyoukaSoloBase;
	UISprite KyoukaSoloEye;
	UISprite KyoukaSoloEyeblow;
	UISprite KyoukaSoloHoho;
	UISprite KyoukaSoloLip;
	GameObject SakuraGO;
	UISprite SakuraBase;
	UISprite SakuraEye;
	UISprite SakuraEyeblow;
	UISprite SakuraHoho;
	UISprite SakuraLip;
	GameObject SakuraSoloGO;
	UISprite SakuraSoloBase;
	UISprite SakuraSoloEye;
	UISprite SakuraSoloEyeblow;
	UISprite SakuraSoloHoho;
	UISprite SakuraSoloLip;
	GameObject SonchoGO;
	UISprite SonchoBase1;
	UISprite SonchoBase;
	UISprite SonchoEye;
	UISprite SonchoLip;
	GameObject enemyGO;
	bool enableClick = false;
	/// <summary>
	/// Created along with the component, so each instance has its own animator from construction.
	/// </summary>
	com.dornetro.unityLibraries.L2.Animator animator = new com.dornetro.unityLibraries.L2.Animator();
	string storyId;
	int viewLine;
	/// <summary>
	/// Starts as the string "None" rather than null.
	/// </summary>
	string beforCharacterStatus = "None";
	AudioClip beforBGM;
	float beforBGMVolume;
	public static string BGMFileName;
	string FukatsuFace;
	string SakuraFace;
	string SonchoFace;
	bool beforSonchoStatus = false;
	bool newSonchoStatus = false;
	string newCharacterStatus;
	bool mainTextAnimatingFlag = false;
	int mainTextAnimationStep;
	string mainTextString;
	string viewText;
	bool FukatsuEyeOpenFlag;
	float FukatsuEyeAnimationWait = 0;
	bool SakuraEyeOpenFlag;
	float SakuraEyeAnimationWait = 0;
	bool SonchoEyeOpenFlag;
	float SonchoEyeAnimationWait = 0;
	bool FukatsuLipAnimationFlag = false;
	bool FukatsuLipOpenFlag = false;
	float FukatsuLipAnimationWait = 0;
	bool SakuraLipAnimationFlag = false;
	bool SakuraLipOpenFlag = false;
	float SakuraLipAnimationWait = 0;
	bool SonchoLipAnimationFlag = false;
	bool SonchoLipOpenFlag = false;
	float SonchoLipAnimationWait = 0;	
	static Action bar;
}

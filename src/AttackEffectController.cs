/*
 * Plays short sprite-flipbook attack effects from a fixed pool of cloned objects. Initialize
 * builds the pool and caches each configured effect's sound clip, volume and channel.
 * MakeSpriteCache must also run before any effect starts, because SetStart reads its frames from
 * spriteCache by name. SetNewStart reuses a free instance, or restarts the one with the earliest
 * start time when all are busy, and each instance advances its own frames in Update through an
 * L2.Animator.
 */
using UnityEngine;
using System.Collections.Generic;

using com.dornetro.unityLibraries;

public class AttackEffectController : MonoBehaviour
{
	// 初期化処理
	static string[] textures = { "AttackEffectTexture_1" , "AttackEffectTexture_2" , "AttackEffectTexture_3" , "AttackEffectTexture_4" , "AttackEffectTexture_5" , "AttackEffectTexture_6" , "AttackEffectTexture_7" , "AttackEffectTexture_8" , "AttackEffectTexture_9" , "AttackEffectTexture_10" , };
	static Dictionary<string,Sprite> spriteCache;

	static AttackEffectController[] instances;
	public static GameObject baseObject;
	static Transform baseTransform;
	public static Transform parentTransform;
	/// <summary>
	/// This is the pool size, so at most this many effects are visible at once, and a further start
	/// takes over the oldest one.
	/// </summary>
	static int maxInstanceCount = 20;


	/////////
	// effectSettingから取得
	static Dictionary<string,AudioClip> SE_cache;
	static Dictionary<string,float> SEVolume_cache;
	static Dictionary<string,int> SE_Channel;
	public static bool enableEffect;

	public static void Initialize()
	{
		// The template is hidden first so that its clones start inactive and count as free slots
		// in SetNewStart.
		baseObject.SetActive(false);
		baseTransform = baseObject.transform;
		
		instances = new AttackEffectController[maxInstanceCount];
		for( int i = 0 ; i < maxInstanceCount ; i++ )
		{
			GameObject instance = Instantiate( baseObject ) as GameObject;
			instance.transform.parent = parentTransform;
			instance.transform.localScale = baseTransform.localScale;
			
			instance.GetComponent<AttackEffectController>().InstanceInitialize();
			
			instances[i] = instance.GetComponent<AttackEffectController>();
		}


		SE_cache = new Dictionary<string, AudioClip>();
		SEVolume_cache = new Dictionary<string, float>();
		SE_Channel = new Dictionary<string, int>();

		foreach( KeyValuePair<string,AttackEffectSetting.EffectSettingBase> item in AttackEffectSetting.effectSetting )
		{
			SE_cache[item.Key] = L2.Asset.Load( item.Value.soundFileName ) as AudioClip;
			SEVolume_cache[item.Key] = item.Value.soundVolume;
			// Each effect name gets a fixed channel from 5 to 9, because the int overload of
			// Random.Range excludes the upper bound.
			SE_Channel[item.Key] = Random.Range(5,10);
		}
	}

	public static void MakeSpriteCache()
	{
		spriteCache = new Dictionary<string, Sprite>();

		foreach( string textureName in textures )
		{
			Sprite[] sprites = L2.Asset.LoadAllSprite(textureName);
			foreach( Sprite s in sprites )
			{
				// Keys are sprite names, so a later sheet with the same name overwrites an earlier
				// entry. SetStart expects frames named effectName_1 through effectName_N.
				spriteCache[s.name] = s;
			}
		}
	}
	public static void ClearSpriteCache()
	{
		spriteCache = new Dictionary<string, Sprite>();
	}



	// 新規表示スタート
	static float oldestStartTime;
	static AttackEffectController oldestStartController;
	public static void SetNewStart( string setEffectName , Vector3 setPosition )
	{
		if( enableEffect == false )
		{
			return;
		}

		oldestStartController = null;
		oldestStartTime = -1;
		foreach( AttackEffectController instance in instances )
		{
			// The oldest-start search only matters when no instance is free, and in that case the
			// loop has visited every instance.
			if( oldestStartTime == -1 || oldestStartTime > instance.startTime )
			{
				oldestStartTime = instance.startTime;
				oldestStartController = instance;
			}

			if( instance.GO.activeSelf )
			{
				continue;
			}
			instance.SetStart( setEffectName , setPosition );
			return;
		}
		
		oldestStartController.SetStart( setEffectName , setPosition );
		return;
	}

	public GameObject GO;
	Transform TF;
	SpriteRenderer imageSprite;
	float startTime;

	public void InstanceInitialize(){
		GO = gameObject;
		TF = transform;
		imageSprite = TF.Find("Image").GetComponent<SpriteRenderer>();
	}



	AttackEffectSetting.EffectSettingBase effectSetting;
	public void SetStart( string setEffectName , Vector3 setPosition ){

		startTime = Time.time;
		
		// Clearing drops any steps still queued from a previous effect when this instance is
		// reused.
		animator.AllClear();
		
		TF.localPosition = new Vector3( setPosition.x , setPosition.y , baseTransform.localPosition.z );
		
		imageSprite.sprite = spriteCache[ setEffectName + "_" + 1 ];
		
		effectSetting = AttackEffectSetting.effectSetting[ setEffectName ];

		Sound.AttackEffectSE( SE_cache[setEffectName] , SE_Channel[setEffectName] , SEVolume_cache[setEffectName]  );

		// Frame 1 shows at once, each frame from 2 to frameCount gets one 1/25 s step, and a final
		// step hides the object. For example, frameCount 5 gives four frame steps plus the hide
		// step, 0.2 s in total.
		for( int i = 2; i <= effectSetting.frameCount ; i++ )
		{
			// The copy gives each closure its own frame number.
			int i_copy = i;
			animator.Add( "attackEffect" , 1f/25f , 0 , 0 , 0 , L2.Animator.Animation.Empty , 
			             null ,
			             null,
			             null,
			             ()=>{
				imageSprite.sprite = spriteCache[ setEffectName + "_" + i_copy ];
			} );
		}
		animator.Add( "attackEffect" , 1f/25f , 0 , 0 , 0 , L2.Animator.Animation.Empty , 
		             null ,
		             null,
		             null,
		             ()=>{
			GO.SetActive(false);
		}
		);
		
		GO.SetActive(true);
	}


	L2.Animator animator = new L2.Animator();
	void Update () {
		animator.Update( Time.time );
	}
}

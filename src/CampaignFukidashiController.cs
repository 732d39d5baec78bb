/*
 * Bobs the child Image in a loop. On enable it sets the iOS sprite when running on iOS and clears
 * pending tasks so loops don't pile up. It then queues a move of y from 0 to 5 and back, and that
 * second step queues the pair again when it completes.
 */
using UnityEngine;

using com.dornetro.unityLibraries;

public class CampaignFukidashiController : L2_MonoBehaviour
{
	Transform imageTF;

	void OnEnable ()
	{
		imageTF = transform.Find ("Image");
		
		if( L2.platformMode == L2.PlatformMode.iOS )
		{
			imageTF.GetComponent<UISprite>().spriteName = "Fukidashi_iOS";
		}
		
		TaskAllClear();
		SetAnimation();
	}

	void SetAnimation () {
		AddAnimationTask( "Animation", 1.0f, 0.0f,0.0f,  0.0f,5.0f  , L2.Easing.Linear, null, null,
		                 (r)=>{ imageTF.localPosition = new Vector3(0,r,0); }
		                 , null
		                 );
		AddAnimationTask( "Animation", 1.0f, 0.0f,0.0f,  5.0f,0.0f  , L2.Easing.Linear, null, null,
		                 (r)=>{ imageTF.localPosition = new Vector3(0,r,0); }
		                 , ()=>{ SetAnimation(); }
		                 );
	}
}

/*
 * Spawns the extra-character promotion popup under the layout root. On Start, its button plays a
 * tap sound and opens the extra-character layout in PowerUpScene, and the close button plays the
 * sound and only closes the popup. It then fades the gray backdrop to 0.5, and after that the
 * content alpha to 1 with a 0.9 to 1.05 to 1 scale overshoot, all through the animator advanced in
 * Update.
 */
using UnityEngine;

using com.dornetro.unityLibraries;

public class Popup_ExCharacterPromotionController : MonoBehaviour {	

	public static void SetWindow()
	{		
		GameObject instance = Instantiate( Resources.Load( "Common/Image/Campaign/Popup_ExCharacterPromotion" ) ) as GameObject;
		
		Transform t = instance.transform;
		t.parent = L2_LayoutRoot.layoutRootObject.transform;
		t.localScale = new Vector3(1,1,1);
		// Local values are reset after reparenting so the popup lands at the root's origin with
		// unit scale.
		t.localPosition = new Vector3(0,0,0);
		
		instance.SetActive(true);
	}

	void Start () 
	{	
		L2.ClickEvent.SetOnClickEvent( transform.Find("Alpha/Contents/PopupButton") , ()=>{
			L2.Sound.PlaySEAutoChannel( L2.Asset.Load("SE_ButtonTap") as AudioClip , 1 );
			L2.Control.ChangeScene("PowerUpScene", "Layout_AddExCharacter");
			
			Destroy(gameObject);
		});
		
		L2.ClickEvent.SetOnClickEvent( transform.Find("Alpha/Contents/PopupPeke") , ()=>{
			L2.Sound.PlaySEAutoChannel( L2.Asset.Load("SE_ButtonTap") as AudioClip , 1 );
			
			Destroy(gameObject);
		});
		
		ViewAnimation();
	}
	
	L2.Animator animator = new L2.Animator();
	void Update () {
		animator.Update( Time.time );
	}
	

	//////////////////////////////
	// アニメーション
	
	UIWidget alphaController;
	UISprite AlphaGray;
	
	void ViewAnimation () {
		alphaController = transform.Find("Alpha").GetComponent<UIWidget>();
		alphaController.alpha = 0;
		
		AlphaGray = transform.Find("AlphaGray").GetComponent<UISprite>();
		AlphaGray.alpha = 0;
		
		animator.Add( "ViewAnimation" , 0.1f , 0 , 0 , 0.5f , L2.Animator.Animation.Linear , null , null ,
		             (r)=>{ AlphaGray.alpha = r; } ,
		             ()=>{ ViewAnimationStep2(); });
		
	}
	void ViewAnimationStep2 () {
		
		animator.Add( "ViewAnimation" , 0.1f , 0 , 0 , 1f , L2.Animator.Animation.Linear , null , null ,
		             (r)=>{ alphaController.alpha = r; } ,
		             ()=>{ });
		
		animator.Add( "ViewAnimation2" , 0.2f  , 0 , 0.9f , 1.05f , L2.Animator.Animation.Linear  , null , null ,
		             (r)=>{ alphaController.transform.localScale = new Vector3(r,r,r); } ,
		             ()=>{ });
		
		animator.Add( "ViewAnimation2" , 0.1f  , 0 , 1.05f , 1f , L2.Animator.Animation.Linear  , null , null ,
		             (r)=>{ alphaController.transform.localScale = new Vector3(r,r,r); } ,
		             ()=>{ });
	}
}

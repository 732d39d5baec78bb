/*
 * Spawns the campaign promotion popup from a Resources prefab under the layout root. On Start it
 * hides the banner and button meant for the other platform and wires each button to a tap sound,
 * an optional scene change and destruction of the popup. It then fades in through two stages on a
 * per-instance L2.Animator driven from Update. The gray backdrop fades first, then the content
 * alpha fades together with a scale overshoot.
 */
using UnityEngine;

using com.dornetro.unityLibraries;

public class Popup_CampaignPromotionController : MonoBehaviour {	

	public static void SetWindow()
	{		
		GameObject instance = Instantiate( Resources.Load( "Common/Image/Campaign/Popup_CampaignPromotion" ) ) as GameObject;
		
		Transform t = instance.transform;
		t.parent = L2_LayoutRoot.layoutRootObject.transform;
		// Scale and position are reset after reparenting so the popup sits at the root's origin at
		// unit scale.
		t.localScale = new Vector3(1,1,1);
		t.localPosition = new Vector3(0,0,0);

		instance.SetActive(true);
	}

	void Start () 
	{
		if( L2.platformMode == L2.PlatformMode.iOS )
		{
			transform.Find("Alpha/Contents/PopupBanner").gameObject.SetActive(false);
			transform.Find("Alpha/Contents/PopupButton").gameObject.SetActive(false);
		}
		else
		{
			transform.Find("Alpha/Contents/PopupBanner_iOS").gameObject.SetActive(false);
			transform.Find("Alpha/Contents/PopupButton_iOS").gameObject.SetActive(false);
		}


		// Handlers are attached to both platform buttons, but only the set left active for the
		// current platform can receive taps.
		L2.ClickEvent.SetOnClickEvent( transform.Find("Alpha/Contents/PopupButton") , ()=>{
			L2.Sound.PlaySEAutoChannel( L2.Asset.Load("SE_ButtonTap") as AudioClip , 1 );
			L2.Control.ChangeScene("ShopScene", "Layout_BuyDia");
			
			Destroy(gameObject);
		});
		L2.ClickEvent.SetOnClickEvent( transform.Find("Alpha/Contents/PopupButton_iOS") , ()=>{
			L2.Sound.PlaySEAutoChannel( L2.Asset.Load("SE_ButtonTap") as AudioClip , 1 );
			L2.Control.ChangeScene("ShopScene", "Layout_CampaignDetail");
			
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
		
		// The scale grows from 0.9 to 1.05 and then settles back to 1. It is queued under its own
		// name, separate from the alpha step.
		animator.Add( "ViewAnimation2" , 0.2f  , 0 , 0.9f , 1.05f , L2.Animator.Animation.Linear  , null , null ,
		             (r)=>{ alphaController.transform.localScale = new Vector3(r,r,r); } ,
		             ()=>{ });

		animator.Add( "ViewAnimation2" , 0.1f  , 0 , 1.05f , 1f , L2.Animator.Animation.Linear  , null , null ,
		             (r)=>{ alphaController.transform.localScale = new Vector3(r,r,r); } ,
		             ()=>{ });
	}
}

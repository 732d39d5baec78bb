/*
 * Loops a QuinticJump-eased animation of the object's local y, with x fixed at -80. On enable,
 * pending tasks are cleared and each pass's end callback schedules the next one.
 */
using com.dornetro.unityLibraries;
using static com.dornetro.unityLibraries.L2;
using UnityEngine;

public class FarmShopTargetAnimation : L2_MonoBehaviour
{
    private Transform TF;
    private void OnEnable ()
    {
        TF = transform;
        TaskAllClear ();
        SetAnimation ();
    }

    private void SetAnimation()
    {
        AddAnimationTask( "Animation1", 1, 0, 0, -55, -20, Easing.QuinticJump, null, null,
                          ( float r  ) =>
        {
            TF.localPosition = new Vector3 ( -80, r , 0 );
                          },

        () =>
        {
            SetAnimation();
        } 
        );
    }
}

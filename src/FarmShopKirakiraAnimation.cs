/*
 * Makes the object pop in over and over at random spots: on enable it is set to zero scale and
 * pending tasks are cleared, then each animation pass's end callback starts another pass with
 * fresh random values.
 */
using com.dornetro.unityLibraries;
using static com.dornetro.unityLibraries.L2;
using UnityEngine;

public class FarmShopKirakiraAnimation : L2_MonoBehaviour
{
    private Transform TF;
    private void OnEnable ()
    {
        TF = transform;
        TF.localScale = new Vector3 (0, 0, 0);
        TaskAllClear ();
        SetAnimation ();
    }

    private void SetAnimation ()
    {
        // Unity's int Random.Range excludes its max, so x lands in -100..99 and y in -30..69.
        TF.localPosition = new Vector3 (Random.Range (-100, 100), Random.Range (-30, 70), 0);
        float startTime = Random.Range (0f, 2f);
        System.Action endAction = () =>
        {
            SetAnimation ();
        };
        AddAnimationTask ( "Animation1", 1, startTime, 0, 0, Random.Range(0.8f,1.5f), Easing.QuinticJump, null, null,
                          ( float r  ) =>
                          {
                              TF.localScale = new Vector3 ( r, r, r );
                          },
                          endAction );
    }
}

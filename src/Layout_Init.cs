/*
 * Shows the objects Init_Period_1..3 one more at a time. Initialize finds and hides them, and it
 * must run before Loop, which advances one step every 0.5 seconds of frame time.
 */
using UnityEngine;

public class Layout_Init : L2_LayoutController
{
    private GameObject[] periodObject;
    private int animationStep;
    private float animationWait;
    private float animationCycle = 0.5f;

    public override void Initialize ()
    {
        periodObject = new GameObject[3];
        for(int i=0;i<3;i++){
            periodObject[i] = Find("Init_Period_" + (i+1));
            periodObject[i].SetActive(false);
        }
        animationStep = 0;
        animationWait = animationCycle;
    }

	public override void Loop ()
    {
        animationWait -= Time.deltaTime;
        if ( animationWait > 0 ) return;
        animationWait = animationCycle;
        animationStep++;
        // Steps 1–3 show the first step objects (0.5s: one, 1.0s: two, 1.5s: three). Step 4, at
        // 2.0s, hides all three and restarts with none shown.
        if(animationStep > 3){
            for(int i=0;i<3;i++){
                periodObject[i].SetActive(false);
            }
            animationStep = 0;
            return;
        }
        for(int i=0;i<animationStep;i++){
            periodObject[i].SetActive(true);
        }
    }
}

/*
 * Pulses an object as a hint while its 2D collider is enabled and the object still sits at its
 * recorded start position. Each frame, Update decides whether the hint may show. If so, it eases
 * the scale toward a target; if not, it restores the original scale and a white colour. ScaleDo,
 * repeated every 0.5 seconds from Start, flips that target between the original scale and the
 * original plus targetScaleValue. The static hintMode is set to scale, and controlOther copies
 * every scale change onto otherThing.
 */
using UnityEngine;

public class ColliderHint : MonoBehaviour {
    public bool controlOther = false;
    public GameObject otherThing;
    bool canShow = false;
    Vector3 targetScale;
    Vector3 tempScale;
    SpriteRenderer sr;
    
    enum HINTMODE { color, scale }
    static HINTMODE hintMode = HINTMODE.scale;
    static bool useStartPosRule = true;
    static float timeUpdate = 0.5f;
    Vector3 startPos;
    public Vector3 targetScaleValue = new Vector3(0.1f, 0.1f, 0);
    Vector3 scale1;
    Vector3 scale2;
	// Use this for initialization
    
	void Start () {
        scale1 = transform.localScale;
        // Example: an original scale of (1,1,1) with the default (0.1,0.1,0) gives a pulse target
        // of (1.1,1.1,1).
        scale2 = scale1 + targetScaleValue;
        targetScale = scale1;
        tempScale = Vector3.one;
        sr = GetComponent<SpriteRenderer>();
        startPos = transform.localPosition;
        InvokeRepeating("ScaleDo", 0, timeUpdate);
	}
    /// <summary>
    /// Lets other code record a new start position after moving the object on purpose, so the hint
    /// can show again at the new spot.
    /// </summary>
    public void Reset()
    {
        startPos = transform.localPosition;
    }
	// Update is called once per frame

	void Update () {
        if (collider2D.enabled == false)
        {
            if (canShow == true)
            {
                canShow = false;
               
            }
        }
        else
        {
            if (canShow == false)
            {
                canShow = true;
               
            }
            // Any move away from the start position suppresses the hint, even while the collider
            // is enabled.
            if(transform.localPosition!=startPos)
            {
                canShow = false;
            }
        }
        
        if (canShow == false)
        {
            
            if (transform.localScale != scale1)
            {

                transform.localScale =scale1;
                if (controlOther)
                    otherThing.transform.localScale = scale1;
            }
            if (sr != null && sr.color != Color.white)
            {
                sr.color = Color.white;
            }
        }
        
        else
        {

            if (hintMode == HINTMODE.scale)
            {
               
                // Lerp at 0.1 covers a tenth of the remaining gap each frame, so the scale keeps
                // approaching the target until ScaleDo flips it back.
                tempScale = Vector3.Lerp(transform.localScale, targetScale, 0.1f);
                transform.localScale = tempScale;

                if (controlOther)
                {
                    otherThing.transform.localScale = tempScale;
                }
            }
        }
        
	}
    void ScaleDo()
    {
        // While the hint is suppressed, the target is left as is, and Update holds the scale at
        // scale1.
        if (canShow==false)
        {
            return;
        }
        if (hintMode == HINTMODE.scale)
        {
            if (targetScale == scale1)
            {
                targetScale = scale2;
             
            }
            else
            {
                targetScale = scale1;
            }
        }
        if (hintMode == HINTMODE.color)
        {

            if (sr != null)
            {
                if (sr.color == Color.white)
                {
                    sr.color = Color.gray;
                }
                else
                {
                    sr.color = Color.white;
                }
            }
        }

    }
}

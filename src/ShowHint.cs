/*
 * Shows a hint object over a target collider while this object is held, and removes itself once
 * this object touches that target. The target comes from a DragItemToTarget or DragNPlayObject on
 * the same object when getFromDrag is set, otherwise from manualTarget. Start instantiates one
 * hint from HintSample at the target. Pressing shows the hint, at once the first time and later
 * after 0 or 1 second depending on secondHintHideRule, and releasing hides it. With
 * showIfNotStartPos, the hint also appears whenever the object has left its start position.
 */
using UnityEngine;

public class ShowHint : MonoBehaviour {
    public Collider2D manualTarget;
    public bool getFromDrag = false;
    Collider2D targetTemp;
    GameObject myHint;
    public GameObject HintSample;
    bool canShow = false;
    public bool secondHintHideRule = false;
    public bool showIfNotStartPos = false;
    Vector3 startPos;
    bool FirstTime = true;
	// Use this for initialization
	void Start () {
        if (getFromDrag)
        {
            DragItemToTarget dit = GetComponent<DragItemToTarget>();
            if (dit != null)
            {
                // If both drag components are present, the DragNPlayObject target wins because it
                // is read second.
                targetTemp = dit.target;
            }
            DragNPlayObject dp = GetComponent<DragNPlayObject>();
            if (dp != null)
            {
                Debug.Log("DRAG N PLAY OBJECT");
                targetTemp = dp.target;
            }
        }
        else
        {
            targetTemp = manualTarget;
        }
       
            // The target must be resolved by now, since its position is read here.
            myHint = (GameObject)Instantiate(HintSample, targetTemp.transform.position, Quaternion.identity);
            myHint.SetActive(false);
        
        
        startPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	    if(showIfNotStartPos)
        {
            if(transform.localPosition!=startPos && myHint.activeSelf==false)
            {
                myHint.SetActive(true);
                // Placed at the centre of the target's collider bounds, which can differ from its
                // transform position.
                myHint.transform.position = targetTemp.collider2D.bounds.center;
                canShow = false;
            }
        }
	}
    void OnMouseDown()
    {
        if (enabled == false)
        {
            return;
        }

        // doShowHint checks canShow again, so a release before a delayed call fires cancels that
        // showing.
        canShow = true;
        if (FirstTime)
        {
            doShowHint();
            FirstTime = false;
        }
        else
        {
            if (secondHintHideRule==true)
            {
                Invoke("doShowHint", 1);
            }
            else
            {
                Invoke("doShowHint", 0);
            }
        }

        
    }
    void OnMouseUp()
    {
        if (enabled == false)
        {
            return;
        }
        
            
         
                myHint.SetActive(false);
                canShow = false;
         
    }
    void doShowHint()
    {

        if (canShow == true && myHint.activeSelf == false)
        {
            Debug.Log("SHOW ");
            myHint.SetActive(true);
            myHint.transform.position = targetTemp.collider2D.bounds.center;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (enabled == false)
        {
            return;
        }
        // Reaching the target ends hinting for good; destroying this component runs OnDestroy,
        // which destroys the hint.
        if (other.Equals(targetTemp))
        {
            showIfNotStartPos = false;
            canShow = false;
            myHint.SetActive(false);
            Destroy(this);
        }
    }
    void OnDestroy()
    {
        if (myHint != null)
        {
            myHint.SetActive(false);
            Destroy(myHint);
        }
    }
    void OnDisable()
    {
        // Hides the hint while this component is disabled; OnEnable does not bring it back.
        if(myHint!=null)
        myHint.SetActive(false);
    }
    
}

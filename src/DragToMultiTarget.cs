/*
 * Hides this sprite and its collider for backTime seconds once an object carrying TargetTag that
 * touched it has been destroyed, then shows them again.
 */
using UnityEngine;

public class DragToMultiTarget : MonoBehaviour {
    public string TargetTag;
    public float backTime = 3;
    private SpriteRenderer sr;
    private bool hasTarget;
    private GameObject currentObject;
    // Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        // currentObject turns null when the touching object is destroyed; resetting hasTarget
        // makes the hide happen once per target.
        if(hasTarget && currentObject==null)
        {
            doHide();
            hasTarget = false;
        }
	}
   
    void OnTriggerStay2D(Collider2D other)
    {
        if( other.tag.Equals( TargetTag) )
        {
            currentObject = other.gameObject;
            hasTarget = true;
           
        }
    }

    void doHide()
    {
        sr.enabled = false;
        collider2D.enabled = false;
        Invoke("Back", backTime);
    }
    void Back()
    {
        sr.enabled = true;
        collider2D.enabled = true;
    }
    
}

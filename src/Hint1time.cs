/*
 * Hides a hint object once and then removes itself. It is triggered by one of three modes: a click
 * on this object's collider, any left-button press on the screen, or another object becoming
 * active. When MyHint is unassigned it defaults to this object, so doAction then deactivates this
 * object itself.
 */
using UnityEngine;

public class Hint1time : MonoBehaviour {
    public GameObject MyHint;
    public GameObject checkThing;
    public enum DelMode{DelWhenTouchObject , DelWhenTouchScreen,DelWhenOtherActive }
    public DelMode myMode;
	// Use this for initialization
	void Start () {
        if (MyHint == null)
        {
            MyHint = gameObject;
        }
	}
	
	// Update is called once per frame
	void Update () {
	    if(myMode == DelMode.DelWhenTouchScreen)
        {
            if(Input.GetMouseButtonDown(0))
            {
                doAction();
            }   
        }
        if(myMode==DelMode.DelWhenOtherActive)
        {
            // checkThing must be assigned in this mode because it is read every frame.
            if(checkThing.activeSelf)
            {
                doAction();
            }
        }
	}
    void OnMouseDown()
    {
        if (myMode == DelMode.DelWhenTouchObject)
        {
            Debug.Log("DEL WHEN TOUCH");
            doAction();
        }
    }
    void doAction()
    {
        MyHint.SetActive(false);
        // Removing the component keeps Update and OnMouseDown from acting again after the hint is
        // hidden.
        Destroy(this);
    }
   
}

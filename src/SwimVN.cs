using UnityEngine;

/// <summary>
/// On a press, tilts this object to 10 degrees on z over one second, moves waterObject to endPos
/// over five seconds, disables further presses and activates nextThing after three seconds.
/// </summary>
public class SwimVN : MonoBehaviour {
     private Vector3 targetRotation;
	// Use this for initialization
    public GameObject waterObject;
    public Transform endPos;
    public GameObject  nextThing;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnMouseDown()
    {
        targetRotation = new Vector3(0, 0, 10);
        RotateToTarget();
        iTween.MoveTo(waterObject, endPos.position, 5);
        collider2D.enabled =false;
        // Next fires at three seconds, while the five-second water move is still running.
        Invoke("Next",3);

        

    }
    void RotateToTarget()
    {
         iTween.RotateTo(gameObject,
            iTween.Hash("rotation", targetRotation,
                             "time", 1,
                             "delay", 0,
                             "easetype",iTween.EaseType.linear
                             ));
    }

    void Next()
    {
       
        nextThing.SetActive(true);
        
    }
}

using UnityEngine;

/// <summary>
/// Each press nudges this object and thing2Control2, plays a sound and shortens the particle start
/// lifetime by 0.2; one second later comeBack either re-enables the press or, once the lifetime is
/// at most 0.1, removes the particles and runs the win steps.
/// </summary>
public class TouchAndMove : MonoBehaviour {
    public bool delThingOnDone = false;
    
    public GameObject myHint;
    public GameObject   thing2Control2;
   public ParticleSystem thing2Control;
    public GameObject winEffect;
    public AudioClip  touchSound;
    private ActiveOther active ;
	// Use this for initialization
	void Start ()
    {
        active = GetComponent<ActiveOther>();
	}
	
	// Update is called once per frame
	void Update () {

        if (myHint != null)
        {
            myHint.SetActive(collider2D.enabled);
        }
	}
    
   

    void OnMouseDown()
    {
        if (touchSound != null)
        {
            AudioSource.PlayClipAtPoint(touchSound, Vector3.zero);
        }
        
        iTween.RotateBy(gameObject, new Vector3(0,0,-0.1f), 1);
        iTween.RotateBy(thing2Control2, new Vector3(0,0,-0.1f), 1);
       

        // The collider stays off for the one second until comeBack, so taps cannot stack.
        collider2D.enabled = false;
        if(thing2Control != null )
        {
            thing2Control.startLifetime -= 0.2f;
        }

        
        Invoke("comeBack", 1);
    }

    void comeBack()
    {
        // Example: starting at 1.0, four presses leave about 0.2 and the press comes back; the
        // fifth leaves about 0 and finishes. Without particles the press always comes back.
        if(thing2Control != null && thing2Control.startLifetime   <= 0.1f )
        {
            Destroy(thing2Control.gameObject);
            if (winEffect != null)
            {
                Instantiate(winEffect, Vector3.zero, Quaternion.identity);
            }

            if( active != null  )
            {
                active.ActiveThing();
            }

			if( delThingOnDone ){
                Destroy(gameObject);
			}

            
        }
        else{
            collider2D.enabled = true;
        }
       

    }
}

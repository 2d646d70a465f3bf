using UnityEngine;

/// <summary>
/// Toggles a door between its closeS and openS sprites, the sprite itself being the door state.
/// Opening with no active child enables one drop target chosen by which item colors are visible;
/// opening with an active child enables that child's collider and the store colliders whose door
/// counterparts are enabled. Closing with an active child re-enables MGButton. Each press plays a
/// sound and turns off this collider, and Update mirrors the hint to that collider.
/// </summary>
public class MGDoor : MonoBehaviour {
    public Sprite openS;
    public Sprite closeS;
    public AudioClip  touchSound;
    public GameObject itemColor1;
    public GameObject itemColor2;
    public GameObject dropAll1;
    public GameObject dropAll2 ;
    public GameObject targetDoor;
    public GameObject myHint;
    public GameObject MGButton;
    public GameObject onDoor1;
    public GameObject onDoor2;
    public GameObject store1;
    public GameObject store2;

    private SpriteRenderer sr ;
    
	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        myHint.SetActive(gameObject.collider2D.enabled);
	}

   

    void OnMouseDown() 
    {
        Debug.Log("MG TOUCH");
        // The current sprite is the only open/closed state, so comparing it to closeS decides the
        // branch.
        if (sr.sprite == closeS)
        {
            if (noChildRun())
            {
                sr.sprite = openS;

                // itemColor1 hidden and itemColor2 shown picks dropAll1; both hidden picks
                // dropAll2; itemColor1 shown enables neither.
                if ( !itemColor1.GetComponent<SpriteRenderer>().enabled )
                {
                    if (itemColor2.GetComponent<SpriteRenderer>().enabled )
                    {
                        dropAll1.collider2D.enabled = true;
                        targetDoor.SetActive(true);
                    }
                    else
                    {
                        dropAll2.collider2D.enabled =true;
                        targetDoor.SetActive(true);
                    }
                }
            }
            else
            {
                // noChildRun returned false, so an active child exists and getActiveChild does not
                // return null here.
                getActiveChild(transform).collider2D.enabled = true;

                if (onDoor1.collider2D.enabled)
                {
                    store1.collider2D.enabled = true;
                }
                if (onDoor2.collider2D.enabled)
                {
                    store2.collider2D.enabled = true;
                }

                sr.sprite = openS;
            }
        }
        else
        {
            sr.sprite = closeS;
            
            if( !noChildRun() ){
                MGButton.collider2D.enabled = true;
            }
        }

         if (touchSound != null)
        {
            AudioSource.PlayClipAtPoint(touchSound, Vector3.zero);
        }
         
        // The door ignores further presses until other code re-enables this collider.
        collider2D.enabled = false;
    }

    /// <summary>
    /// True when no child is active, including when there are no children.
    /// </summary>
    bool noChildRun()
    {
        foreach (Transform x in transform) {
            if( x.gameObject.activeSelf ){
               return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the first active child in child order, or null if none is active.
    /// </summary>
    Transform getActiveChild( Transform t )
    {
        foreach (Transform x in t)
        {
            if( x.gameObject.activeSelf ){
                return x;
            }
        }

        return null;
    }
}

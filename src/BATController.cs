/*
 * Drives one object through a staged cleanup: its Dust and water colliders are switched on only
 * while those objects and the collider objects are active, and its own collider follows whether XP
 * is active. When XP is destroyed the object drops its drag and is tweened back to the start
 * position read from its Drag component, once. When it has no children left it becomes draggable
 * and the store target is enabled, and being reparented after that counts as stored and removes
 * this component. Hints show only while the left mouse button is up.
 */
using UnityEngine;

public class BATController : MonoBehaviour {
    public GameObject Dust;
    public GameObject water ;
    public GameObject XP  ;
    public Collider2D DustCl;
    public Collider2D waterCL;
    public GameObject hintRua;
    public GameObject hintLau;
    public GameObject hintWater;
    public GameObject hintStore;
    public Collider2D targetStore;

    /// <summary>
    /// Parent cached at Start; a different parent in Update is the signal that the object has been
    /// stored.
    /// </summary>
    private Transform myParent;
    private bool inTouch ;
    /// <summary>
    /// Guards the return-to-start branch so it runs only on the first frame XP is found gone.
    /// </summary>
    private bool haveXP;
    /// <summary>
    /// Starts false and is never set back, so the store setup below runs only once.
    /// </summary>
    private bool canStore;
    
    private Vector3 startPos;

	// Use this for initialization
	void Start ()
    {
        myParent = transform.parent;
        hintRua.SetActive(false);
        hintLau.SetActive(false);
        hintWater.SetActive(false) ;
        hintStore.SetActive(false);

        haveXP = true;
        canStore = false;

        // The store target stays off until the object has no children, so it cannot be dropped
        // there early.
        targetStore.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        //check in store
        
        if (canStore && transform.parent != myParent)
        {
            hintStore.gameObject.SetActive(false);
            // Being reparented while storable means it was stored. Destroy waits for the end of
            // the frame, so the rest of this Update is skipped to keep the hint hidden.
            Destroy(this);
            return;
        }

        // When the last child leaves (childCount 0), dragging, this collider and the store target
        // are all switched on together.
        if (!canStore && transform.childCount == 0 )
        {
            canStore = true;
            this.GetComponent<Drag>().enabled = true ;
            this.collider2D.enabled = true;
            targetStore.enabled = true;
        }
        

        if (Input.GetMouseButton(0)) 
        {
            inTouch = true;

        }
        else
        {
        inTouch = false;
        }
        
        
        // DustCl is enabled only when Dust exists, Dust is active and DustCl's own object is
        // active; any other case disables it.
        if ( Dust != null )
        {
            if (Dust.activeSelf)
            {
                if( DustCl.gameObject.activeSelf)
                {
                    DustCl.enabled=true;
                    
                   
                }
                else {
                      DustCl.enabled=false;
                      
                     
                }
            }
            else
            {
                DustCl.enabled = false;
            }

		}
        else
        {
            DustCl.enabled = false;
            
        }
        
        // A destroyed Unity object compares equal to null, so destroying XP moves control to the
        // branch below.
        if ( XP != null )
        {
           
            {
                if (XP.activeSelf)
                {
                    this.collider2D.enabled = true;
                    
                   
                }
                else
                {
                    this.collider2D.enabled = false;
                   
                }
            }
        }
        else if (haveXP == true)
          {
              Debug.Log("==============XP DIS============");
              //drag
              GetComponent<Drag>().enabled = false;
              startPos = GetComponent<Drag>().getStartPos();
              iTween.MoveTo(gameObject, startPos, 1);
              collider2D.enabled = false;
              
              
              
              haveXP = false;
          }
        

        if ( water != null )
        {
            
            {
                if( water.activeSelf)
                {
                    if (waterCL.gameObject.activeSelf)
                    {
                        waterCL.enabled = true;
                        
                    
                    }
                    else
                    {
                        waterCL.enabled = false;
                       
                     
                    }
                
                }
                else
                {
                    waterCL.enabled = false;
                }
            }

		}
        else
        {
            waterCL.enabled = false;
        }

        
        
        
        
        // Hints are recomputed each frame while the button is up; the store hint is only set on
        // here and is hidden while the button is held or when the object is stored.
        if( !inTouch )
        {
            hintRua.SetActive(DustCl.enabled);
            hintLau.SetActive(waterCL.enabled);
            if( XP != null  ){
                hintWater.SetActive ( XP.activeSelf );
            }else{
                hintWater.SetActive(false);
            }

            if (canStore)
            {
                hintStore.SetActive(true);
            }
                
        }else
        {
            hintRua.SetActive(false);
            hintLau.SetActive(false);
            hintWater.SetActive(false);
            hintStore.SetActive(false);
        }

	}
    
}

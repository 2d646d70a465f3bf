using UnityEngine;

/// <summary>
/// Expands and collapses child buttons from this object. Awake records each child's local position
/// as its open position, puts it one sorting order below this sprite on the same layer and scales
/// it to zero. Each press flips the state, and the collider is off for 1.1 seconds so a tween of
/// one second finishes before the next press.
/// </summary>
public class showSettingButton : MonoBehaviour {

    public AudioClip soundCLick;
    public iTween.EaseType easetype;
    public iTween.EaseType Scaleeasetype;
    private System.Collections.Generic.List<Transform> buttons;
    private  System.Collections.Generic.List<Vector3> positions;
	void Awake()
	{
        
        string sortLayer = GetComponent<SpriteRenderer>().sortingLayerName;
        int sortOrder = GetComponent<SpriteRenderer>().sortingOrder;

         buttons = new System.Collections.Generic.List<Transform> ();
        positions = new System.Collections.Generic.List<Vector3>();
        foreach (Transform x in transform)
        {
            
            buttons.Add(x);
           // Each entry in positions is the open position for the button at the same index, so buttons
           // and positions must stay in step.
           positions.Add(x.localPosition);
          
            x.GetComponent<SpriteRenderer>().sortingLayerName=sortLayer;
            x.GetComponent<SpriteRenderer>().sortingOrder =  sortOrder-1 ;
            // Every button starts collapsed at zero scale, so the first press expands them.
            x.transform.localScale = Vector3.zero;
            
        }
	}
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
         
	}
   
    void OnMouseDown()
    {
        if (soundCLick != null)
        { 
            AudioSource.PlayClipAtPoint(soundCLick, Vector3.zero);
        }

       
        transform.localScale = Vector3.one;
        // The state is read from the first child's scale, so at least one child is required; only
        // a fully grown child counts as open.
        if (transform.GetChild(0).localScale==Vector3.one )
        {
               Debug.Log("GO IN");
            collider2D.enabled=false;

			for (int i = 0; i < buttons.Count; i++) {
				// Local zero is this object's origin, so the buttons slide back into it while
				// shrinking.
				iTween.MoveTo(buttons[i].gameObject, iTween.Hash ("position", Vector3.zero, "time", 1, "easetype", easetype, "islocal", true));
				iTween.ScaleTo(buttons[i].gameObject, iTween.Hash("scale", Vector3.zero, "time", 1 , "easetype" , Scaleeasetype));
			}
        }
        else
        {
           
               Debug.Log("GO OUT");
            collider2D.enabled = false;
           
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].gameObject.SetActive(true);
                // Each button restarts at this object's position before tweening out to its
                // recorded local position.
                buttons[i].transform.position = transform.position;
                iTween.MoveTo(buttons[i].gameObject, iTween.Hash("position", positions[i], "time", 1, "easetype", easetype, "islocal", true));
  				iTween.ScaleTo(buttons[i].gameObject, iTween.Hash("scale", Vector3.one, "time", 1 , "easetype" , Scaleeasetype));
            }
        }
        // 1.1 seconds is just longer than the one-second tweens, so presses come back only after
        // they finish.
        Invoke("ShowBack", 1.1f);
    }

    void ShowBack()
    {
        collider2D.enabled = true;
    }
}

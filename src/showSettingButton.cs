using UnityEngine;

/// <summary>
/// Pop-out menu. Its children are the buttons, hidden at scale zero until a click flies them out to
/// their authored local positions.
/// </summary>
public class showSettingButton : MonoBehaviour {

    public AudioClip soundCLick;
    public iTween.EaseType easetype;
    public iTween.EaseType Scaleeasetype;
    private System.Collections.Generic.List<Transform> button;
    private  System.Collections.Generic.List<Vector3> poss;
	void Awake()
	{
        
        string sortLayer = GetComponent<SpriteRenderer>().sortingLayerName;
        int sortOrder = GetComponent<SpriteRenderer>().sortingOrder;

         button = new System.Collections.Generic.List<Transform> ();
        poss = new System.Collections.Generic.List<Vector3>();
        foreach (Transform x in transform)
        {
            
            button.Add(x);
            x.transform.position=x.transform.position;
           // Each entry in poss is the open position for the button at the same index, so button
           // and poss must stay in step.
           poss.Add(x.localPosition);
          
            x.GetComponent<SpriteRenderer>().sortingLayerName=sortLayer;
            // One below the parent's order, so the buttons draw behind the toggle sprite.
            x.GetComponent<SpriteRenderer>().sortingOrder =  sortOrder-1 ;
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
        // The first child's scale decides the state: at scale one the menu is open and this click
        // closes it.
        if (transform.GetChild(0).localScale==Vector3.one )
        {
               Debug.Log("GO IN");
            collider2D.enabled=false;

			for (int i = 0; i < button.Count; i++) {
				iTween.MoveTo(button[i].gameObject, iTween.Hash ("position", Vector3.zero, "time", 1, "easetype", easetype, "islocal", true));
				iTween.ScaleTo(button[i].gameObject, iTween.Hash("scale", Vector3.zero, "time", 1 , "easetype" , Scaleeasetype));
			}
        }
        else
        {
           
               Debug.Log("GO OUT");
            collider2D.enabled = false;
           
            for (int i = 0; i < button.Count; i++)
            {
                button[i].gameObject.SetActive(true);
                // Each button starts at the toggle's position so it flies out from there.
                button[i].transform.position = transform.position;
                iTween.MoveTo(button[i].gameObject, iTween.Hash("position", poss[i], "time", 1, "easetype", easetype, "islocal", true));
  				iTween.ScaleTo(button[i].gameObject, iTween.Hash("scale", Vector3.one, "time", 1 , "easetype" , Scaleeasetype));
            }
        }
        // Clicks come back after 1.1 s, just after the 1 s tweens end, so a click cannot land
        // mid-animation.
        Invoke("ShowBack", 1.1f);
    }

    void ShowBack()
    {
        collider2D.enabled = true;
    }
}

/*
 * Links two LineConnect objects sharing an ID: while one is pressed, each frame it checks whether
 * the pointer position published by TouchGame lies inside the partner's collider, and if so
 * activates thing2Active and destroys both.
 */
using UnityEngine;

public class LineConnect : MonoBehaviour {
    // Use this for initialization
    public int ID;
	public GameObject thing2Active;

   
    public LineConnect[] lines;

    private bool isTouch = false;
    private LineConnect myLine;
	void Start () {
	   // Scans every LineConnect in the scene; if several others share this ID, the last one found
	   // becomes the partner.
	   lines = (LineConnect[])FindObjectsOfType(  typeof(LineConnect));
       foreach (LineConnect x in lines)
       {
		if(x != this  && x.ID == ID )
           {
            myLine = x; 
           
           }
       }
       

        isTouch = false;
       
	}
	
	
    void Update()
    {
        if (isTouch)
        {
            CheckDone();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        
    }
    void OnMouseDown()
    {
        Debug.Log("TOUCH" + ID);
        isTouch = true;
    }

    void OnMouseUp()
    {
        Debug.Log("unTOUCH" + ID);
        isTouch = false;
    }

    void CheckDone()
    {
        if (!isTouch)
            return;
        // With no partner, the first check after a press removes this object.
        if (myLine == null)
        {
            Destroy(gameObject);
            return;
        }
         Debug.Log("CHECK with" + myLine.ID);
        // The pointer's z is matched to the partner so the bounds test depends only on x and y.
        TouchGame.curPosition.z = myLine.transform.position.z;
        if (myLine.collider2D.bounds.Contains(TouchGame.curPosition))
        {
            Debug.Log("contain with" + myLine.ID);
            if (myLine.ID == ID)
             {
			    thing2Active.SetActive(true);
                Destroy(myLine.gameObject);
                Destroy(this.gameObject);
                
            }
        }
    }
    void OnMouseDrag()
    {
        
    }
}

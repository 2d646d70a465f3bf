/*
 * Shows the object as a black silhouette from Awake until its 2D collider is enabled, then turns
 * it white and removes this component so the check stops. A SpriteRenderer is required on the same
 * object.
 */
using UnityEngine;

public class ColorHint : MonoBehaviour
{
    SpriteRenderer sr;
    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        sr.color = Color.black;
    }
    
	void Start () {
	
	}
	 void  Update (){
        if (collider2D != null)
        {
            if (collider2D.enabled == true)
            {
                sr.color = Color.white;
                Destroy(this);
            }
        }
	}
}

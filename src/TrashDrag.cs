using UnityEngine;

/// <summary>
/// Collects an object tagged "t" that enters its trigger: stops its tweens, retags it "w", makes it
/// a child and centres it on this collider one unit deeper in z.
/// </summary>
public class TrashDrag : MonoBehaviour {
    public AudioClip touchSound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "t")
        {
            Debug.Log("IO");
            // Holding at most one child means it accepts a single item at a time.
            if (transform.childCount == 0)
            {
                if (touchSound != null)
                {
                    AudioSource.PlayClipAtPoint(touchSound, Vector3.zero);
                }

                iTween.Stop(other.transform.gameObject);
                // The new tag stops the same object from being collected again.
                other.tag = "w";
                other.transform.parent = transform;
                other.transform.position = transform.collider2D.bounds.center + new Vector3(0, 0, 1);
                
            }

        }
    }

    


}

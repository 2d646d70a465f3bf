using UnityEngine;

/// <summary>
/// Starts a run on the door: for each child of the door's active child it shows the on sprite,
/// plays the attached AudioSource and shakes the child for five seconds, after which nextStep
/// restores the off sprite, re-enables the door's collider and stops the audio.
/// </summary>
public class MGStart : MonoBehaviour {
    public Transform doorTrans;
    public GameObject onDoor1;
    public GameObject onDoor2;
    public GameObject store1;
    public GameObject store2;
    public GameObject myHint;
    public SpriteRenderer showStatus;
    public Sprite onS;
    public Sprite offs;
    public AudioClip touchSound;



	// Use this for initialization
	void Start () {
        showStatus.sprite = offs;
	}
	
	// Update is called once per frame
	void Update () {
        myHint.SetActive(gameObject.collider2D.enabled);
	}

    void OnMouseDown()
    {
        if (touchSound != null)
        {
            AudioSource.PlayClipAtPoint(touchSound, Vector3.zero);
        }

        if (!noChildRun())
        {

            // noChildRun being false guarantees an active child; every grandchild is shaken and
            // schedules its own nextStep, so nextStep runs once per grandchild.
            foreach (Transform x in getActiveChild(doorTrans))
            {
                showStatus.sprite = onS;
                audio.Play();
                iTween.ShakePosition(x.gameObject, 0.1f*Vector3.one, 5f);
                iTween.ShakeRotation(x.gameObject, 0.1f*Vector3.one, 5f);
                Invoke("nextStep", 5);

            }
        }

        // Turned off on every press, whether or not a run started.
        collider2D.enabled = false;
    }


    Transform getActiveChild(Transform t)
    {
        foreach (Transform x in t)
        {
            if (x.gameObject.activeSelf)
            {
                return x;
            }
        }

        return null;
    }

    void nextStep()
    {
        showStatus.sprite = offs;
        doorTrans.collider2D.enabled = true ;
        audio.Stop();
        
    }

    bool noChildRun()
    {
        foreach (Transform x in doorTrans.transform)
        {
            if( x.gameObject.activeSelf ){
                return false;
            }
        }

        return true;
    }
}

/*
 * On a click, sends a moving object along a named iTween path and, when the move ends, swaps two
 * target renderers to fixed sprites, toggles listed renderers and plays an optional sound and
 * effect. Awake records where the moving object starts, so each click can stop any running tween
 * and snap the object back before the next flight begins. If no moving object is set, the swap
 * happens during the click itself. The button grows to 1.1 scale while pressed and returns to
 * normal scale on release.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonDressUpAnimation1 : MonoBehaviour {

    public GameObject object2Move;
    public AudioClip clickSound;
    int index = -1;
    public bool useMySprite4Object;
    public float timeFly = 1f;
    public GameObject winEffect;
    public string pathName;
    public SpriteRenderer dressTarget;
    public SpriteRenderer dressTarget2;
    public Sprite myDressesWhite;
    public Sprite myDressesWhite2;
    public Sprite myDressesBlack;
    public Sprite myDressesBrown;
    Sprite myDressTemp;
    GameObject effect;
    public AudioClip sound;
    public SpriteRenderer[] thing2Show;
    public SpriteRenderer[] thing2Hide;
    Vector3 startPos;
    public iTween.EaseType easetype;
    public SpriteRenderer otherSR;
    public Sprite mySR4OTher;
    SoundSay say;

	void Awake()
    {
        if (object2Move != null)
        {
            // Recorded before anything moves, so OnMouseDown can always return the object to this
            // spot.
            startPos = object2Move.transform.position;
        }
    }
    
	void Start () {
          say = FindObjectOfType(typeof(SoundSay)) as SoundSay;
	}
	void Update () {
	}
    public void OnMouseDown()
    {
        Debug.Log("BKM");
        if(object2Move!=null)
        {
            // Stopping the tween and restoring startPos first means repeated clicks restart the
            // flight from the same place, not from wherever the previous flight was interrupted.
            iTween.Stop(object2Move);
            object2Move.transform.position = startPos;
        }
        if(clickSound!=null)
        {
            AudioSource.PlayClipAtPoint(clickSound, Vector3.zero);
        }
        // Random.Range with integers excludes the upper bound, so it returns 0, 1 or 2 and the
        // voice line plays on about one click in three.
        if (say != null && (Random.Range(0, 3) == 0))
        {
            say.Say();
        }
        if (useMySprite4Object && object2Move != null)
        {
            // Copies this button's UI Image sprite onto the moving object's first child, so that
            // child needs a SpriteRenderer and this GameObject needs an Image.
            object2Move.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GetComponent<Image>().sprite;
        }

         
        
        if (object2Move != null)
        {
            object2Move.SetActive(true);
        }
        if (object2Move != null)
        {
 
            // iTween calls ChangeSprite on this GameObject when the path ends; the object was
            // activated just above because an inactive object cannot be tweened.
            iTween.MoveTo(object2Move, iTween.Hash("path", iTweenPath.GetPath(pathName), "time", timeFly,
                "oncomplete", "ChangeSprite", "oncompletetarget", gameObject, "easetype", easetype));
        }
        else
        {
            ChangeSprite();
        }
        transform.localScale  = 1.1f*Vector3.one;
    }
    void OnMouseUp()
    {

       
        transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Hides the moving object, then applies the visual result; dressTarget and dressTarget2 are
    /// used without null checks, so both must be assigned.
    /// </summary>
    public void ChangeSprite()
    {
        Debug.Log("change Sprite");
        if (object2Move != null)
        {
            object2Move.SetActive(false);
        }

        showThings();
        hideThings();
        if (sound != null)
        {
            AudioSource.PlayClipAtPoint(sound, transform.position);
        }
        if (effect != null)
        {
            effect.transform.parent = null;
        }
        if (winEffect != null)
        {
            // The win effect always spawns at the first dress target, not at this button.
            Instantiate(winEffect, dressTarget.transform.position, Quaternion.identity);
        }
        dressTarget.sprite = myDressesWhite;
        dressTarget2.sprite = myDressesWhite2;
        if (otherSR!=null)
        {
            otherSR.sprite = mySR4OTher;
        }
    }
    void showThings()
    {
        foreach(SpriteRenderer sr in thing2Show)
        {
            sr.enabled = true;
        }
    }
    void hideThings()
    {
        foreach (SpriteRenderer sr in thing2Hide)
        {
            sr.enabled = false;
        }
    }
    /// <summary>
    /// Hides the moving object when this button is disabled; its tween is not stopped here, but the
    /// next OnMouseDown stops it and resets the position.
    /// </summary>
    void OnDisable()
    {
        if(object2Move!=null)
        object2Move.SetActive(false);
    }
   
}

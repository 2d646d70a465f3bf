/*
 * Turns a collider-backed object into a tap-to-dress button: a valid tap flies a copy of the dress
 * sprite from this button to the target and then applies the dress there. Awake builds one helper
 * GameObject with its own SpriteRenderer on the miniGUI sorting layer. That helper is reused for
 * every flight and reset to its start after each change. A tap counts only when it is released at
 * a world x between 1.3 and 3 and within 0.4 world units of where it began, so drags and releases
 * elsewhere are ignored.
 */
using UnityEngine;

public class ButtonDressUpWithColliderOnCanvas : MonoBehaviour {

    public SpriteRenderer dressTarget;
    public Sprite dress;
    GameObject effect;
    public GameObject effecttemp;
    public AudioClip sound;
    public SpriteRenderer[] thing2Show;
    public SpriteRenderer[] thing2Hide;
    Vector3 startPos;
    GameObject temp;
    SpriteRenderer tempsr;
    int index = -1;
    public float timeFly=1f;
    public bool useFly = true;
    SoundSay say;
	void Awake () {
        // One helper per button, created once and hidden until a tap.
        temp = new GameObject("temp");
        tempsr = temp.AddComponent<SpriteRenderer>();
        tempsr.enabled = false;
        tempsr.sortingLayerName = "miniGUI";
        tempsr.sortingOrder =10;
        temp.transform.position = transform.position;
        startPos = temp.transform.localPosition;
	}
    void Start()
    {
        say = FindObjectOfType(typeof(SoundSay)) as SoundSay;
       
    }
	void Update () {
	}
    Vector3 touchPos;
    Vector3 startScale;
    void OnMouseDown()
    {

        // Records the press position in world space so OnMouseUpAsButton can measure how far the
        // pointer moved.
        touchPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        Debug.Log(touchPos);
    }
    void OnMouseUpAsButton()
    {
        Vector3 endTouchPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        // Example: a release at x 2.0 that moved 0.2 units passes both checks; a release at x 3.5,
        // or one that moved 0.5 units, returns here.
        if (endTouchPos.x < 1.3f || endTouchPos.x > 3f)
        {
            return;
        }
        if (Vector3.Distance(touchPos, endTouchPos) > 0.4f)
        {
            return;
        }

        if (say != null && (Random.Range(0, 3) == 0))
        {
            say.Say();
        }
        temp.transform.position = transform.position;
        index++;
        tempsr.sprite = dress;
        // The effect is parented to the helper so it travels with the flying dress; ChangeSprite
        // detaches it so it stays behind at the target.
        effect = (GameObject)Instantiate(effecttemp, temp.transform.position, effecttemp.transform.rotation);
        effect.transform.parent = temp.transform;
        tempsr.enabled = true;
        if (useFly)
        {
            iTween.MoveTo(temp, iTween.Hash("position", dressTarget.transform.position, "time", timeFly,
                "oncomplete", "ChangeSprite", "oncompletetarget", gameObject));
            // This timer calls ChangeSprite after timeFly regardless of the tween's own oncomplete
            // callback.
            Invoke("ChangeSprite", timeFly);
        }
        else
        {
            ChangeSprite();
        }
    }
    public void ChangeSprite()
    {
        showThings();
        hideThings();
        if (sound != null)
        {
            AudioSource.PlayClipAtPoint(sound, transform.position);
        }
        if (effect != null)
        {
            // Without a flight the effect was spawned at the button, so it is moved onto the
            // target before being detached.
            if (!useFly)
            {
                effect.transform.position = dressTarget.transform.position;
            }
            effect.transform.parent = null;
        }
        tempsr.enabled = false;
        dressTarget.sprite = dress;
        // The helper has no parent, so its local position equals its world position, and this puts
        // it back where Awake placed it.
        temp.transform.localPosition = startPos;
    }
    void showThings()
    {
        foreach (SpriteRenderer sr in thing2Show)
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
}

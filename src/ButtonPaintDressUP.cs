/*
 * Animates a paint pen onto a dress target and, on each click, advances the target to the next
 * sprite in a list. A click runs Step1, which moves the pen from its start to just below the
 * target. Step2 then bobs the pen across the target in a ping-pong loop, and Step3, half a second
 * later, applies the next sprite and sends the pen 10 units to the right. The static
 * currentDressObject records the last clicked button, so when several buttons share one pen only
 * the latest one's callbacks carry the sequence on.
 */
using UnityEngine;

public class ButtonPaintDressUP : MonoBehaviour {
    public SpriteRenderer dressupTarget;
    public Sprite[] sprites;
    public GameObject paintPen;
    public Vector3 startPoint;
    public Vector3 endPoint;
    public Vector3 targetPoint;
    public iTween.EaseType easetype;
    public AudioClip onTouchSound;
    public GameObject winEffect;
    int index = -1;
    GameObject hideThing;
    static GameObject currentDressObject;
    bool canChange = true;
    void Start()
    {
        targetPoint = dressupTarget.transform.position ;
        startPoint = paintPen.transform.position;
        // The exit point is always 10 world units to the right of where the pen started.
        endPoint = startPoint + new Vector3(10, 0, 0);
       // The pen must have a child that itself has a child; that grandchild is shown only while
       // the pen is bobbing.
       hideThing =  paintPen.transform.GetChild(0).GetChild(0).gameObject;
       hideThing.SetActive(false);
       canChange = true;
    }
    void Update()
    {

    }
    void OnMouseDown()
    {
        if (onTouchSound != null)
        {
            AudioSource.PlayClipAtPoint(onTouchSound, Vector3.zero);
        }
        transform.localScale = 1.1f* Vector3.one;
        // Stays false until Step3 sets it back to true just before applying the change.
        canChange = false;
        Step1();
       currentDressObject = gameObject;
        
    }
    void OnMouseUp()
    {
        transform.localScale = Vector3.one;
    }
    void Step1()
    {
        hideThing.SetActive(false);
        iTween.Stop(paintPen);
        paintPen.transform.position = startPoint;
        // Step2 is called on this button when the approach ends, 0.5 seconds later.
        iTween.MoveTo(paintPen, iTween.Hash("position", targetPoint - new Vector3(0, 0.5f, 0), "easetype", easetype, "time", 0.5f,
            "oncomplete", "Step2", "oncompletetarget", gameObject));
    }
    void Step2()
    {
        // If another button was clicked during the approach, this button's sequence stops here and
        // the newer one takes over.
        if (currentDressObject != gameObject)
        {
            return;
        }
        hideThing.SetActive(true);
        // The target point is passed at ±0.5 on y, so the pen swings one unit across it in
        // 0.2-second legs until Step3 stops it.
        iTween.MoveTo(paintPen, iTween.Hash("position", targetPoint + new Vector3(0,0.5f , 0), "easetype", easetype, "time", 0.2f,
            "oncomplete", "onC", "looptype", iTween.LoopType.pingPong));
        Invoke("Step3", 0.5f);
    }
    void doChange()
    {
        if(!canChange)
        {
            return;
        }
        if (currentDressObject != gameObject)
        {
            return;
        }
        index++;
        // Wraps around: with three sprites, successive clicks show indices 0, 1, 2, 0 and so on.
        if (index > sprites.Length-1)
        {
            index = 0;
        }
        if (winEffect != null)
        {
            Instantiate(winEffect, dressupTarget.transform.position, Quaternion.identity);
        }
        dressupTarget.sprite = sprites[index];
    }
    void Step3()
    {
        canChange = true;
        if (currentDressObject != gameObject)
        {
            return;
        }
        doChange();
       hideThing.SetActive(false);
       // Ends the ping-pong loop before starting the exit move.
       iTween.Stop(paintPen);
        iTween.MoveTo(paintPen, iTween.Hash("position", endPoint, "easetype", easetype, "time", 0.5f, "oncomplete", "onC"));
    }
    

}

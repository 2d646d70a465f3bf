/*
 * Points a single hint at the nearest remaining target whenever this object has left its start,
 * moving on to the next target as each one is reached or moved. Start fills the target list from
 * parentToGet's children when getFromParent is set, sorts it by distance from this object, and
 * waits delayShow seconds before Update may act. Update uses Drag.isInStart when a Drag component
 * is present and otherwise compares localPosition with the start. ShowHint prunes destroyed
 * entries, drops the current target if it has moved since it was picked, and places the hint on
 * the first target left.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class ShowKillHints : MonoBehaviour
{

    Transform targetTemp;
    GameObject myHint;
    public GameObject HintSample;
    bool canShow = false;
    public bool secondHintHideRule = false;
    public bool showIfNotStartPos = false;
    Vector3 startPos;
    Vector3 currentStartPos;
    bool FirstTime = true;
    Drag myDrag;
    bool canRun = false;
    public float delayShow = 1;
    public bool getFromParent=false;
    public Transform parentToGet;
    public List<GameObject> targets;
    // Use this for initialization
    void Start()
    {
        canRun = false;
        myDrag = GetComponent<Drag>();
        if (getFromParent)
        {
            targets = new List<GameObject>();
            foreach (Transform c in parentToGet)
            {
                targets.Add(c.gameObject);
            }
        }
        // One hint instance is created and then repositioned for each target instead of being
        // created per target.
        myHint = (GameObject)Instantiate(HintSample, Vector3.zero, Quaternion.identity);
        myHint.SetActive(false);
        startPos = transform.localPosition;

        // The order is fixed here; later moves do not re-sort it. Example: targets 3, 1 and 2
        // units away end up ordered 1, 2, 3.
        targets = targets.OrderBy
            (
            p => Mathf.Abs(Vector3.Distance(p.transform.position, transform.position))
            ).ToList();
        // Update does nothing until en runs, delayShow seconds after Start.
        Invoke("en", delayShow);
    }
    void en()
    {
        canRun = true;
    }
    // Update is called once per frame

    void Update()
    {
        if(!canRun)
        {
            return;
        }
        if (myDrag == null)
        {
            if (transform.localPosition != startPos)
            {
                ShowHint();
            }
            else
            {
                myHint.SetActive(false);
                
            }
        }
        else
        {
            if(!myDrag.isInStart())
            {
                ShowHint();
            }
            else
            {
                myHint.SetActive(false);
            }
        } 
    }
    void ShowHint()
    {
        for (int i = 0; i < targets.Count; i++)
        {
            // Destroyed Unity objects compare equal to null, so this removes targets destroyed
            // since the last call.
            if (targets[i] == null)
            {
                targets.RemoveAt(i);
            }
        }
        if (targetTemp != null)
        {
            // A target whose position changed since it was picked counts as handled; it is removed
            // from the front so the next one is picked below.
            if (currentStartPos != targetTemp.transform.position)
            {
                targets.RemoveAt(0);
                targetTemp = null;
            }
        }
        if (targets.Count > 0)
        {
            if (targets[0] != null)
            {
                targetTemp = targets[0].transform;
                currentStartPos = targetTemp.transform.position;
                // Reassigned on every call, so the hint follows the current target's position.
                myHint.transform.position = targetTemp.position;
                if (myHint.activeSelf == false)
                {
                    myHint.SetActive(true);
                    Debug.Log("show hint");
                    canShow = false;
                }
            }
        }
        else
        {
            myHint.SetActive(false);
        }
    }
    void OnMouseDown()
    {
        if (enabled == false)
        {
            return;
        }

        // doShowHint only proceeds while this is true, so releasing before a delayed call fires
        // cancels it.
        canShow = true;
        if (FirstTime)
        {
            doShowHint();
            FirstTime = false;
        }
        else
        {
            if (secondHintHideRule == true)
            {
                Invoke("doShowHint", 1);
            }
            else
            {
                Invoke("doShowHint", 0);
            }
        }


    }
    void OnMouseUp()
    {
        if (enabled == false)
        {
            return;
        }




        myHint.SetActive(false);
        canShow = false;

    }
    void doShowHint()
    {

        if (canShow == true)
        {
            ShowHint();
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (enabled == false)
        {
            return;
        }
        // Compares transforms, so only the current target counts; reaching it destroys this
        // component, and OnDestroy then destroys the hint.
        if (other.transform.Equals(targetTemp))
        {

            canShow = false;
            myHint.SetActive(false);
            Destroy(this);
        }
    }
    void OnDestroy()
    {
        if (myHint != null)
        {
            myHint.SetActive(false);
            Destroy(myHint);
        }
    }
    void OnDisable()
    {
        if (myHint != null)
            myHint.SetActive(false);
    }
}

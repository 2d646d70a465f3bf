/*
 * Mirrors this object's 2D collider state onto a hint, which is active exactly while the collider
 * is enabled. When no hint is assigned, Start creates one from HintSample at this object. When a
 * target exists and yourHint is unset, it creates a second one at the target. Both hints are
 * destroyed along with this component.
 */
using UnityEngine;

public class ShowHintIfHaveCol : MonoBehaviour {
    public GameObject myHint;
    public GameObject yourHint;
    public GameObject target;
    public GameObject HintSample;
	// Use this for initialization
	void Start () {
	    if(myHint==null)
        {
            myHint = (GameObject)Instantiate(HintSample, transform.position, Quaternion.identity);
        }
        if(target!=null)
        if(yourHint==null)
        {
            yourHint = (GameObject)Instantiate(HintSample, target.transform.position, Quaternion.identity);
        }
	}
	
	// Update is called once per frame
	void Update () {
	    if(collider2D!=null)
        if(myHint!=null)
        {
            // Checked every frame, so enabling or disabling the collider elsewhere shows or hides
            // the hint on the next frame.
            myHint.SetActive(collider2D.enabled);
        }
	}
    void OnDestroy()
    {
        Destroy(myHint);
        Destroy(yourHint);
    }
    void OnDisable()
    {
        // Only myHint is hidden on disable; yourHint keeps its state.
        if(myHint!=null)
        myHint.SetActive(false);
    }
}

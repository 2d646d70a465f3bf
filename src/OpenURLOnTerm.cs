/*
 * Clicking this object's collider opens the shared TermLink address externally.
 */
using UnityEngine;

public class OpenURLOnTerm : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnMouseDown()
    {
        Application.OpenURL(TermMaker.TermLink);
    }
}

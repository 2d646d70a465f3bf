/*
 * Toggles the nuoc object on click and tilts this object to match. Turning it on rotates to 10
 * degrees on z, activates nextThing and disables the collider. Turning it off rotates to -10
 * degrees, each over one second.
 */
using UnityEngine;

public class VoiNuoc : MonoBehaviour {

	public GameObject nuoc;
	public GameObject nextThing;

	private Vector3 targetRotation;

	// Use this for initialization
	void Start () {
		nuoc.SetActive( false );
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		if (!nuoc.activeSelf) {
			nuoc.SetActive( true );
			targetRotation = new Vector3(0, 0, 10);

			if (nextThing != null)
				nextThing.SetActive( true );

			RotateToTarget();

			collider2D.enabled = false;
		}
		else {
			nuoc.SetActive( false );
			targetRotation = new Vector3(0, 0, -10);

			RotateToTarget();
		}
	}

	private void RotateToTarget() {

		iTween.RotateTo (this.gameObject, iTween.Hash ("rotation", targetRotation, "time", 1, "delay", 0, "easetype", iTween.EaseType.linear));
	}

}

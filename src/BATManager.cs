/*
 * Activates parentBAT's children one at a time and moves on when the shown one leaves parentBAT.
 * With none left, it plays the win effect, activates nextThing and removes this component.
 */
using UnityEngine;

public class BATManager : MonoBehaviour {

	public Transform parentBAT;
	public GameObject winEffect;
	public GameObject nextThing;

	private GameObject currentBAT;

	private bool isWin;

	// Use this for initialization
	void Start () {
		isWin = false;
		GetNext();
	}
	
	// Update is called once per frame
	void Update () {
		if (!isWin) {
			Debug.Log("im run");
			// A child counts as done once it is moved out of parentBAT, so GetChild(0) then
			// returns the next one.
			if (currentBAT != null && currentBAT.transform.parent != parentBAT) {
				GetNext();
			}
		}
	}

	private void GetNext() {

		if (parentBAT.childCount > 0) {
			currentBAT = parentBAT.GetChild(0).gameObject;
			currentBAT.SetActive(true);
		}
		else {
			isWin = true;

			if (winEffect != null)
				Instantiate(winEffect, Vector3.zero, Quaternion.identity);
			Debug.Log("WIN");
			nextThing.SetActive(true);
			Destroy(this);
		}


	}


}

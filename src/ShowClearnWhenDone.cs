using UnityEngine;

public class ShowClearnWhenDone : MonoBehaviour {

	public GameObject winEffect;

	private bool hadCol;
	private bool canShow;
	private bool isWin;

	// Use this for initialization
	void Start () {
		isWin = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!hadCol && this.collider2D.enabled) {
			hadCol = true;
		}

		// Win effect spawns once, after the collider goes from enabled to disabled.
		if (hadCol && !this.collider2D.enabled && !isWin) {
			Instantiate(winEffect, transform.position, Quaternion.identity);
			isWin = true;
		}
	}
}

/*
 * Plays a two-speaker intro: each character's clip and mouth animation in turn, then both slide
 * apart and nextThing is activated. Start, S1 and S2 are chained through Invoke, and each step
 * waits out the previous clip. A speaker without a clip stays hidden and its speech is skipped.
 */
using UnityEngine;

public class PopupStartGame : MonoBehaviour {

	public GameObject char1;
	public GameObject char2;
	public Animator mouth1;
	public Animator mouth2;
	public AudioClip say1;
	public AudioClip say2;
	public GameObject nextThing;

	// Use this for initialization
	void Awake () {
		char1.SetActive(false);
		char2.SetActive(false);

		if (say1 != null)
			char1.SetActive(true);

		if (say2 != null)
			char2.SetActive(true);

	}
	
	void Start () {
		if (say1 != null)
			AudioSource.PlayClipAtPoint (say1, Vector3.zero);
		
		if (mouth1 != null) 
			mouth1.SetInteger("stage", 1);
		
		// Second speaker starts when the first clip ends, at once when there is none.
		Invoke ("S1", say1 != null ? say1.length : 0);
	}

	void S1() {

		if (mouth1 != null) 
			mouth1.SetInteger("stage", 0);

		if (say2 != null) {
			AudioSource.PlayClipAtPoint (say2, Vector3.zero);
			
			if (mouth2 != null) 
				mouth2.SetInteger("stage", 1);
			
			Invoke ("S2", say2.length);
		} else {
			S2 ();
		}
	
	}

	void S2() {

		if (mouth2 != null) 
			mouth2.SetInteger("stage", 0);

		// char1 moves 5 units right and char2 moves 5 units left, both over 2 seconds.
		iTween.MoveTo (char1, char1.transform.position + new Vector3(5,0,0), 2);
		iTween.MoveTo (char2, char2.transform.position + new Vector3(-5,0,0), 2);

		if (nextThing != null)
			nextThing.SetActive (true);
	}

	void S3() {
	}

	void Update () {
	}

}

/*
 * Slides a character in from hidePos, plays a random clip from audioClips while its mouth
 * animates, then slides it back. Show starts the chain, say runs after the one-second move, and
 * Hide follows the clip plus 1.5 seconds.
 */
using UnityEngine;

public class PopupCharShowup : MonoBehaviour {

	public Transform showPos;
	public Transform hidePos;
	public AudioClip[] audioClips;
	public Animator MouthAni;

	private AudioClip currentSay;

	public int sayStage = 1;

	// Use this for initialization
	void Awake () {
		transform.position = hidePos.position;
	}
	
	void Start () {

	}

	void Update () {

	}

	public void Show() {

		// Nothing restarts unless the character is back at hidePos, so a shown or moving popup is
		// left alone.
		if (transform.position != hidePos.position)
			return;

		iTween.MoveTo (gameObject, showPos.position, 1);

		currentSay = audioClips [Random.Range (0, audioClips.Length)];

		Invoke ("say", 1);
	}

	public void say() {

		if (MouthAni != null) 
			MouthAni.SetInteger("stage", sayStage);
		AudioSource.PlayClipAtPoint (currentSay, Vector3.zero);


		Invoke ("Hide", currentSay.length + 1.5f);


	}

	public void Hide() {
		iTween.MoveTo (gameObject, hidePos.position, 1);

		if (MouthAni != null) 
			MouthAni.SetInteger("stage", 0);
	}

}

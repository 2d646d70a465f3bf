using UnityEngine;

public class GUIactive : MonoBehaviour {

	public MODE mode;
	public GameObject myGUI;

	public enum MODE { SHOW, HIDE }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		// Each tap sets myGUI's active state by mode; tapping again never toggles it.
		switch (mode) {
			case MODE.SHOW:
				myGUI.SetActive(true);
				break;
			
			case MODE.HIDE:
				myGUI.SetActive(false);
				break;
		}
	}


}

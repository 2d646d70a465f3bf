using System;
using System.IO;
using UnityEngine;

public class SaveImageFile : MonoBehaviour {
	public Texture2D tex;

	public GameObject nextThing;
	public GameObject hideThing;
	public GameObject showThing;
	Vector3 scale;
	public GUISkin mySkin;

	private float originalWidth = 480;
	private float originalHeight = 800;
	private Rect windowRect = new Rect( 0, 240, 480, 200 );
	bool show = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		savePic ();
	}

	public void savePic() {
		if (tex != null) {
			byte[] bytes = tex.EncodeToPNG ();
			// The name holds time then date; hh is a 12-hour clock with no AM/PM.
			string path = "/mnt/sdcard/HotelRoomCleaning_" + DateTime.Now.ToString ("hhmmssMMddyyyy") + ".png";
			File.WriteAllBytes (path, bytes);
			
			OpenDialog ();
			
		}
	}

	void OnGUI() {
		if (mySkin != null)
			GUI.skin = mySkin;
		
		// Layout is designed for 480x800 and scaled to the screen; on 1080x1920 the scale is 2.25
		// by 2.4.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); // substitute matrix - only scale is altered from standard
		if (show)
			windowRect = GUI.Window( 0, windowRect, DialogWindow, string.Empty );
		
		// Restored so other OnGUI code draws unscaled.
		GUI.matrix = svMat; // restore matrix
	}

	void DialogWindow( int windowID )
	{
		// put content of your window here
		GUI.Label( new Rect( 5, 10, windowRect.width-10, 20 ), "SAVED" );
		if ( GUI.Button( new Rect( 5, 50, windowRect.width-10, 50 ), "OK" ) ) {
			// Clears show, so the window is no longer drawn next pass.
			show = false;
		}
	}

	public void OpenDialog() {
		Debug.Log("SHOW DIALOG");
		show = true;
		
		if (nextThing != null)
			nextThing.SetActive(true);
		
		if (hideThing != null) 
			hideThing.SetActive(false);
		
		if (showThing != null)
			showThing.SetActive(true);
	}
}

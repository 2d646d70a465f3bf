using UnityEngine;

/// <summary>
/// Closes the app on tap; Application.Quit has no effect in the editor.
/// </summary>
public class ExitClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        Application.Quit();
    }
}

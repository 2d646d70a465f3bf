using UnityEngine;

/// <summary>
/// Destroys the assigned object on tap, such as a dialog.
/// </summary>
public class ExitOnClick : MonoBehaviour {
    public GameObject thing2Del;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
         Destroy(thing2Del);
    }
}

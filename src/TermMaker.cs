/*
 * At startup, this keeps only the layout group matching the configured scene type and destroys the
 * other, and pressing Escape spawns a quit dialog copy; OpenURLOnTerm reads the static TermLink.
 */
using UnityEngine;

public class TermMaker : MonoBehaviour {

    public enum SCENETYPE
    {
        PORTABLE,
        LANDSCAPE
    }
    [Header("Config")]
    public SCENETYPE mySceneType = SCENETYPE.LANDSCAPE;
    public GameObject QuitDialog;

    public static string TermLink = "http://www.gamestudio.example/privacy/";
    [Header("Input")]
    public GameObject PortPart;
    public GameObject LandPart;
    static GameObject _QuitDialog;

	void Start () {
        switch(mySceneType)
        {
            case SCENETYPE.PORTABLE:
                PortPart.SetActive(true);
                Destroy(LandPart);
                break;
            case SCENETYPE.LANDSCAPE:
                LandPart.SetActive(true);
                Destroy(PortPart);
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            showQuitDialog();
        }
	}

    public void showQuitDialog()
    {
        // The copy is held in a static field shared by all instances, so at most one exists at a
        // time; Unity's null check lets a new one spawn after it is destroyed.
        if(_QuitDialog == null)
        {
            _QuitDialog = (GameObject) Instantiate(QuitDialog, QuitDialog.transform.position, QuitDialog.transform.rotation);
        }
    }
}

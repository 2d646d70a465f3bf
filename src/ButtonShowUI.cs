/*
 * On its action, activates the main GUI root if needed, deactivates all of the root's direct
 * children, plays an optional touch sound and then activates myGUI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ButtonShowUI : ButtonAction {
    public GameObject mainGUI;
    public GameObject myGUI;
    public AudioClip TouchSound;
    void Start()
    {

    }
    void Update()
    {

    }
    public override void OnAction()
    {
        if (mainGUI.activeSelf == false)
        {
            mainGUI.SetActive(true);
        }
     // Children are hidden before myGUI is shown, so myGUI ends up active even when it is one of
     // these children.
     foreach(Transform child in mainGUI.transform)
     {
         child.gameObject.SetActive(false);
     }

     if (TouchSound != null)
     {
         AudioSource.PlayClipAtPoint(TouchSound, Vector3.zero);
     }

        myGUI.SetActive(true);
    }
}

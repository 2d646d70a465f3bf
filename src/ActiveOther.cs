using UnityEngine;

public class ActiveOther : MonoBehaviour {
    public GameObject thing2Active;

    public void ActiveThing()
    {
        thing2Active.SetActive(true);
    }
}

using UnityEngine;

/// <summary>
/// Publishes the pointer's world position every frame in static fields read by other scripts such
/// as LineConnect, and keeps inputEffect at that position, active only while the left button is
/// held.
/// </summary>
public class TouchGame : MonoBehaviour {
    public GameObject inputEffect;
    public static Vector3 curScreenPoint;
    public static Vector3 curPosition;
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        // Updated even while no button is held; readers that need a depth overwrite z themselves.
        curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) ;
        if (Input.GetMouseButton(0))
        {
            inputEffect.transform.position = curPosition;
            if (!inputEffect.activeSelf)
                inputEffect.SetActive(true);
        }
        else if (inputEffect.activeSelf)
        {
            inputEffect.SetActive(false);
        }

	}

    void OnDisable()
    {
        
    }

    void OnDestroy()
    {
        
    }

    void End()
    {
        inputEffect.SetActive(false);
    }
    
}

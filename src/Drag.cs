using UnityEngine;

/// <summary>
/// While enabled, the object follows the pointer while it is held, keeping its grab offset and its
/// z. It stays where it is dropped.
/// </summary>
public class Drag : MonoBehaviour {
    private Vector3 startPos;
    private Vector3 offset;

	void Start () {
        startPos = transform.position;
	}

    void OnMouseDown()
    {
        if (!enabled)
            return;
        offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    void OnMouseDrag()
    {
        if (!enabled)
            return;
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
        pos.z = transform.position.z;
        transform.position = pos;
    }

    public Vector3 getStartPos()
    {
        return startPos;
    }

    public bool isInStart()
    {
        return transform.position == startPos;
    }
}

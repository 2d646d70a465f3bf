using UnityEngine;

public class RotByPos : MonoBehaviour {
    public float rootPos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Flipped about Y while right of rootPos, unflipped at or left of it.
        if(transform.position.x > rootPos)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));

        }else{
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

        }
	}
}

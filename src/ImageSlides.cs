/*
 * Shows one of five sprites chosen at random, switches to a different one of those five whenever
 * Escape is pressed, and opens the URL at the same index when clicked.
 */
using UnityEngine;

public class ImageSlides : MonoBehaviour {

    public Sprite[] pics;
    public string[] url;
    int index = 0;

	void Start () {
        // Random.Range(0, 5) returns 0 to 4, so pics and url each need at least five entries.
        index = Random.Range(0, 5);
        GetComponent<SpriteRenderer>().sprite = pics[index];
	}
    
	// Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Rerolls until the index differs from the current one, so each Escape press always
            // changes the picture.
            while (true)
            {

                int r = Random.Range(0, 5);
                if (r != index)
                {
                    index = r;
                    break;
                }
            }
            GetComponent<SpriteRenderer>().sprite = pics[index];
        }
    }
    void OnMouseDown()
    {
        Application.OpenURL(url[index]);
    }
}

/*
 * Drives the loading scene. Over seven one-second steps it sets its sprite to SpriteCutter.Cut
 * results for a growing fraction, then loads the scene stored in GameManager.nextLevelname, or
 * scene index 0 when none is stored. It hides the banner on start, requests an interstitial at the
 * fifth step and asks for the banner again when destroyed.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {
    Sprite tempSprite;
    SpriteRenderer sr;
    private static int numAdsShow = 0;
    static int totalShow;
    int TimeToLoad = 7;
	// Use this for initialization
	void Start () {
        GameManager.HideBanner();
        sr = GetComponent<SpriteRenderer>();
        // Keeps the uncut sprite so every step cuts from the original rather than from the
        // previous result.
        tempSprite = sr.sprite;
        StartCoroutine(CallTimeCount());
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public IEnumerator CallTimeCount()
    {
        for (int i = 1; i <= TimeToLoad; i++)
        {
            Debug.Log(i + " s");
            yield return new WaitForSeconds(1);
            // Example with TimeToLoad 7: step 1 passes 1/7, about 0.14, and step 7 passes 1.0.
            sr.sprite = SpriteCutter.Cut(tempSprite, 1, i * (1f / TimeToLoad), new Vector2(0, 0));
            if (i == 5)
                GameManager.ShowInterStitial();
            
        }
        Debug.Log("LOAD DONE");
        
        // The name is static, so a value set by LoadLevel in an earlier scene is still present
        // here.
        if (GameManager.nextLevelname != null)
        {
            
            
                Application.LoadLevel(GameManager.nextLevelname);
            
            
        }
        else
        {
            
                Application.LoadLevel(0);
            
            
        }
    }
    public void showInterStitial()
    {
        GameManager.ShowInterStitial();
    }
    public void NextScene()
    {
        showInterStitial();
        // Skips the remaining countdown and loads the stored scene at once.
        Application.LoadLevel(GameManager.nextLevelname);
    }
   
    void OnDestroy()
    {
        GameManager.ShowBanner();
    }
}

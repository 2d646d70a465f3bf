/*
 * Holds static helpers shared across scenes. LoadLevel stores the requested scene name and loads a
 * scene named Loading, which reads nextLevelname to continue. Start caches this object's
 * AudioSource and the good and bad clip arrays into statics, so PauseSound, PlaySound, PlayGood
 * and PlayBad rely on a GameManager having started first. PlayGood and PlayBad pick a random clip
 * and record its length for getSoundLength.
 */
using UnityEngine;
public class GameManager : MonoBehaviour {
    
    public static int numAdsShow = 0;
   
    private static AudioSource myAu;
    public static string myURL = "market://search?q=pub:SampleStudio";
    


    public AudioClip[] backMusic;
    public AudioClip[] Au_good;
    public AudioClip[] Au_bad;

    public static string nextLevelname;

    static GameObject _HomeDialog;
    static GameObject _QuitDialog;
    public GameObject WinnerEffect;
    public GameObject QuitDialog;
    public static void LoadLevel(string nameLevel)
    {
        // Static, so the name survives the scene change and the loading scene can read it.
        nextLevelname = nameLevel;
        Application.LoadLevel("Loading");
    }
    public void changeBackGround(int ID)
    {

        // ID indexes backMusic directly, so a value outside the array throws.
        audio.clip = backMusic[ID];
        audio.Play();
    }
	void Awake () {
       
	}
	void Start () {
        myAu = this.audio;
        Au_bad_temp = Au_bad;
        Au_good_temp = Au_good;
       HideBanner();
      
	}


	void Update () {
	
	}
    public static void PauseSound()
    {
        myAu.Pause();
    }
    public static void PlaySound()
    {
        myAu.Play();
    }
    static AudioClip[] Au_good_temp;
    static AudioClip[] Au_bad_temp;
    static float soundLength = 0;
    public static void PlayGood()
    {
        // Random.Range with integers excludes the maximum, so any index from 0 to Length-1 can be
        // chosen; an empty array throws.
        AudioClip tempClip = Au_good_temp[Random.Range(0, Au_good_temp.Length)];
        AudioSource.PlayClipAtPoint(tempClip, Vector3.zero);
        // Only the most recently played clip's length is kept, whether it was a good or a bad one.
        soundLength = tempClip.length;
    }
    public static void PlayBad()
    {
        AudioClip tempClip = Au_bad_temp[Random.Range(0, Au_bad_temp.Length)];
        AudioSource.PlayClipAtPoint(tempClip, Vector3.zero);
        soundLength = tempClip.length;
    }
    public static float getSoundLength()
    {
        return soundLength;
    }
    public static void showHomeDialog()
    {
        if (!_HomeDialog)
        {
        }
    }
    public static void ShowBanner()
    {
    }
    public static void HideBanner()
    {
    }
    public static void ShowInterStitial()
    {
    }
    void OnDestroy()
    {
    }
   
}

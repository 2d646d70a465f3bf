using UnityEngine;

/// <summary>
/// Says one of its clips, picked at random.
/// </summary>
public class SoundSay : MonoBehaviour {
    public AudioClip[] clips;

    public void Say()
    {
        AudioSource.PlayClipAtPoint(clips[Random.Range(0, clips.Length)], Vector3.zero);
    }
}

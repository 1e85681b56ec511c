using UnityEngine;

public class SoundScript : MonoBehaviour {

    public static SoundScript Instance;

    // Sounds:
    public AudioClip explosionSound;

    void Awake()
    {
        Instance = this;
    }

    public void MakeExplosionSound()
    {
        MakeSound(explosionSound);
    }

    /// <summary>
    /// PlayClipAtPoint creates a temporary audio source that removes itself when the clip ends.
    /// </summary>
    private void MakeSound(AudioClip originalClip)
    {
        // As it is not 3D audio clip, position doesn't matter.
        AudioSource.PlayClipAtPoint(originalClip, transform.position);
    }

}

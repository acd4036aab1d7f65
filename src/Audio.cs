/*
 * Plays the intro clip once, then switches the music source to the looping clip and sets it to
 * repeat; Zap plays a separate effect source.
 */
using UnityEngine;

public class Audio : MonoBehaviour
{
    public AudioSource music;
    public AudioSource sound;

    public AudioClip start;
    public AudioClip loop;

    /// <summary>
    /// Seconds since the intro started; -1 marks that the loop has begun and stops further
    /// counting.
    /// </summary>
    private float time;

    private void Start()
    {
        music.clip = start;
        music.Play();
        time = 0;
    }

    private void Update()
    {
        if (time != -1) {
            time += Time.deltaTime;

            // For example, a 4.5 s intro is swapped for the loop on the first frame at or after
            // 4.5 s.
            if (time >= music.clip.length) {
                music.clip = loop;
                music.loop = true;
                music.Play();
                time = -1;
            }
        }
    }

    public void Zap()
    {
        sound.Play();
    }
}

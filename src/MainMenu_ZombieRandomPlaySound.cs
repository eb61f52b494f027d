/*
 * Plays a random clip from audios on this object's AudioSource each time an interval passes; the
 * interval is rolled once in Start between minTime and maxTime.
 */
using UnityEngine;

public class MainMenu_ZombieRandomPlaySound : MonoBehaviour
{
    public AudioClip[] audios;
    AudioSource audioSource;

    float time;
    float timeInter;

    public float minTime = 2;
    public float maxTime = 9;
    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        time = Time.time;
        timeInter = Random.Range(minTime, maxTime);
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - time >= timeInter)
        {
            // Int Random.Range excludes its upper bound, so the index always fits audios; it needs
            // at least one clip.
            audioSource.clip = audios[Random.Range(0, audios.Length)];
            audioSource.Play();
            time = Time.time;
        }
    }
}

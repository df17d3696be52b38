using UnityEngine;

public class soundekle : MonoBehaviour
{

    public AudioClip zoomsound;

    AudioSource audio;


    // Use this for initialization
    void Start ()
    {
        audio = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update ()
    {
	
	}


    public void sestest()
    {

        // Objects without an AudioSource skip the zoom sound instead of throwing.
        if (audio != null)
        {
            audio.PlayOneShot(zoomsound);
        }

    }

}

/*
 * Opens a movable wall when the player enters and closes it when they leave, by playing one clip
 * forward or backward.
 */
using UnityEngine;

public class TriggerMurAmovible : MonoBehaviour {

    public GameObject MurAmovible;
    
    /// <summary>
    /// Starts false, so the first event acted on is the player leaving, which closes the wall.
    /// </summary>
    private bool MurClosed = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player")&& MurClosed == true)
        {
            MurAmovible.animation["MurAmovible"].speed = 1.0F;
            if (MurAmovible.animation.isPlaying == false)
            {
                MurAmovible.animation["MurAmovible"].time = 0.0F;
            }
            MurAmovible.animation.Play("MurAmovible");

            MurClosed = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.CompareTag("Player") && MurClosed == false)
        {
            MurAmovible.animation["MurAmovible"].speed = -1.0F;
            // When the clip is idle it is set to its last frame so that reverse playback runs
            // through the whole clip; mid-play it reverses from where it is.
            if(MurAmovible.animation.isPlaying == false)
            {
                MurAmovible.animation["MurAmovible"].time = MurAmovible.animation["MurAmovible"].length;
            }
            MurAmovible.animation.Play("MurAmovible");

            MurClosed = true;
        }
    }
}

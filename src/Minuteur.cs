using UnityEngine;

public class Minuteur : MonoBehaviour {

    public int TempsVoulu;
    public GameObject[] Aanimer;

    private bool Activated = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Plays every listed animation once, TempsVoulu seconds after the level loads.
        if(TempsVoulu <= Time.timeSinceLevelLoad && Activated == false)
        {
            Activated = true;

            foreach(GameObject AAnimer in Aanimer)
            {
                AAnimer.animation.Play();


            }

        }
	
	}

     


}

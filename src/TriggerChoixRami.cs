/*
 * Handles a choice between two paths. A red or blue cube entering is frozen at a fixed spot for
 * its side, chosen by Left, and removed after 10 seconds. When that time has passed, Update
 * destroys every entity, opens the door and activates the cube and the generators, a single time.
 */
using UnityEngine;

public class TriggerChoixRami : MonoBehaviour {

    public GameObject Porte;
    public GameObject[] Generateurs;
    public GameObject DieuCube;
    public bool Left;

    bool Destroyed=false;
    bool Oppenned = false;

    float Compteur=0.0F;

    private GameObject[] Entites;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Compteur only matters once Destroyed is set, so its starting value of 0 does not trigger
        // this early.
        if (Compteur <= Time.timeSinceLevelLoad && Destroyed == true && Oppenned == false)
        {
            Entites = GameObject.FindGameObjectsWithTag("Entites");

            foreach (GameObject ent in Entites)
            {
                Destroy(ent);
            }

            Porte.animation.Play();

            DieuCube.SetActive(true);

            foreach (GameObject Genera in Generateurs)
            {
                Genera.SetActive(true);
            
            }
            Oppenned = true;
        }
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Rouge")||other.CompareTag("Bleu"))
        {
            if (Left)
            {
                other.transform.position = new Vector3(5.4F, 12.23F, 37.7F);
                other.rigidbody.isKinematic = true;

            }
            else if (!Left)
            {
                other.transform.position = new Vector3(15.45F, 12.33F, 37.98F);
                other.rigidbody.isKinematic = true;

            }
            Destroy(other.gameObject, 10.0F);
            // A second cube entering moves the deadline to 10 seconds after its own entry.
            Compteur = Time.timeSinceLevelLoad + 10;

            Destroyed = true;
        }
    }


}

/*
 * Drives a door between rooms. It opens by animation 5 seconds after the level loads, then closes
 * once the player and a coloured cube are inside the trigger and enough entities have gathered
 * there. Closing makes the blocking block solid, plays the opening clip backwards and destroys the
 * previous room's objects 5 seconds later.
 */
using UnityEngine;

public class EntreNiveau : MonoBehaviour {

    private bool DoorOpened = false;
    public GameObject Porte;

    private bool CubePassed = false;
    private bool PlayerPassed = false;
    private bool AmePassed = false;
    private bool DoorClosed = false;
    private float CompteurTemps = 5.0f;
    private int NbrEntite;
    public int NbrVoulu;

    public GameObject[] SallePrecedente;
    public GameObject BlocFixeBloquantPorte;



	void Start () {
	
	}
	
	void Update () {

               
        // DoorOpened latches, so the clip starts only once.
        if(Time.timeSinceLevelLoad > CompteurTemps && !DoorOpened)
        {
            Porte.animation["OuverturePorte"].speed = 1.0F;
            Porte.animation["OuverturePorte"].time = 0.0F;
            Porte.animation.Play("OuverturePorte");
            DoorOpened = true;

        }
if (CubePassed == true && PlayerPassed == true && AmePassed == true && DoorClosed == false) {
                BlocFixeBloquantPorte.collider.isTrigger = false;
                // Speed -1 from 2 seconds in plays the opening clip in reverse, which closes the
                // door.
                Porte.animation ["OuverturePorte"].speed = -1.0F;
                Porte.animation ["OuverturePorte"].time = 2.0F;
                Porte.animation.Play ("OuverturePorte");

                DoorClosed = true;

                if (SallePrecedente != null) {
                        for (int i = 0; i < SallePrecedente.Length; i++) {
                                Destroy (SallePrecedente [i], 5.0F);

                   

                        }
                }
				Debug.Log("Porte Se Ferme");

        }

        // AmePassed latches once the count is reached, so entities that leave later do not undo
        // it, and with NbrVoulu at 0 it is set on the first frame. It is set after the closing
        // test, so the door closes one frame later at the earliest.
        if(NbrEntite>=NbrVoulu)
        {
            AmePassed = true;
        }

      
	}


    void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.CompareTag("Player"))
        {
            PlayerPassed = true;
            Debug.Log("PlayerPassed");

        }

        if(other.gameObject.CompareTag("Rouge")|| other.gameObject.CompareTag("Bleu"))
        {
            CubePassed = true;
            Debug.Log("CubePassed");
        }

        if(other.gameObject.CompareTag("Entites"))
        {
            NbrEntite++;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            PlayerPassed = false;

        }

        if (other.gameObject.CompareTag("Rouge") || other.gameObject.CompareTag("Bleu"))
        {
            CubePassed = false;
        }

        if(other.gameObject.CompareTag("Entites"))
        {
            NbrEntite--;
        }

        

    }
}

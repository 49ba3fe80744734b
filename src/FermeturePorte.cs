/*
 * Closes a door once the player and a red or blue cube are inside this trigger and at least
 * NbrVoulu entities have entered it. Closing makes the blocking block solid, runs the door clip
 * backwards from 2 seconds in and schedules the previous room's objects for destruction 5 seconds
 * later. DoorClosed keeps this to a single time.
 */
using UnityEngine;

public class FermeturePorte : MonoBehaviour {

    private bool CubePassed = false;
    private bool PlayerPassed = false;
    private bool AmePassed = false;
    private bool DoorClosed = false;
    private int NbrEntite;
    public int NbrVoulu;
    public GameObject Porte;

    public GameObject[] SallePrecedente;

    public GameObject BlocFixeBloquantPorte;



	void Start () {
	
	}
	
	void Update () {

        if (CubePassed == true && PlayerPassed == true && AmePassed == true && DoorClosed == false)
        {
            BlocFixeBloquantPorte.collider.isTrigger = false;
            Porte.animation["OuverturePorte"].speed = -1.0F;
            Porte.animation["OuverturePorte"].time = 2.0F;
            Porte.animation.Play("OuverturePorte");
            
            DoorClosed = true;

            if (SallePrecedente != null)
            {
                for (int i = 0; i < SallePrecedente.Length; i++)
                {
                    Destroy(SallePrecedente[i],5.0F);



                }
            }
            Debug.Log("Porte Se Ferme");
        }

        // Checked after the closing test, so the close happens one frame after the count is
        // reached at the earliest; the flag never resets.
        if (NbrEntite >= NbrVoulu)
        {
            AmePassed = true;
        }


	}


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            PlayerPassed = true;
            Debug.Log("PlayerPassed");

        }

        if (other.gameObject.CompareTag("Rouge") || other.gameObject.CompareTag("Bleu"))
        {
            CubePassed = true;
            Debug.Log("CubePassed");
        }

        if (other.gameObject.CompareTag("Entites"))
        {
            NbrEntite++;
        }
    }

    /// <summary>
    /// Only the player and cube flags and the entity count react to leaving; AmePassed stays set.
    /// </summary>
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

        if (other.gameObject.CompareTag("Entites"))
        {
            NbrEntite--;
        }



    }
}

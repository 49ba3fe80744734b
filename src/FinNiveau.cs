/*
 * Closes the exit door once the player and a red or blue cube are inside the trigger and at least
 * NbrVoulu entities have entered, then ends the level. EndLevel waits 5 seconds, starts the
 * camera's GuiViseur coroutine named EndLevel, waits 1 more second and loads the scene named in
 * NiveauSuivant.
 */
using UnityEngine;
using System.Collections;

public class FinNiveau : MonoBehaviour {

    private bool CubePassed = false;
    private bool PlayerPassed = false;
    private bool AmePassed = false;
    private bool DoorClosed = false;
    private int NbrEntite;
    public int NbrVoulu;
    public GameObject Porte;
    public GameObject SallePrecedente;
    public GameObject BlocFixeBloquantPorte;
    public GameObject camPlayer;

    /// <summary>
    /// A scene name, which must match a scene in the build for LoadLevel to find it.
    /// </summary>
    public string NiveauSuivant = "Chapitre 1";
    

	void Start () {
	
	}
	
	void Update () {

        if (CubePassed == true && PlayerPassed == true && AmePassed == true && DoorClosed == false)
        {
            // The blocking block is optional here; without it the closing goes ahead.
            if (BlocFixeBloquantPorte != null)
            {
                BlocFixeBloquantPorte.collider.isTrigger = false;
            }
            Porte.animation["OuverturePorte"].speed = -1.0F;
            Porte.animation["OuverturePorte"].time = 2.0F;
            Porte.animation.Play("OuverturePorte");

            DoorClosed = true;

            if (SallePrecedente != null)
            {
                
               
                    Destroy(SallePrecedente, 5.0F);
                

              
            }

            // The DoorClosed test above keeps this coroutine from starting more than once.
            StartCoroutine(EndLevel());
            Debug.Log("Porte Se Ferme");
        }

        // Latches after the closing test, so the door closes one frame after the count is reached
        // at the earliest.
        if (NbrEntite >= NbrVoulu)
        {
            AmePassed = true;
        }


	}



    IEnumerator EndLevel()
    {
        float elapsedTime = 0;

        while(true)
        {
            if(elapsedTime>=5.0F)
            {
            // Started by name, so renaming the coroutine on GuiViseur breaks this call without a
            // compile error.
            camPlayer.GetComponent<GuiViseur>().StartCoroutine("EndLevel");
                break;
            }
            else
            {
                // Time.deltaTime is summed frame by frame, so the waits follow game time and
                // stretch if time is scaled.
                elapsedTime += Time.deltaTime;
                yield return null;
            }



        }
        elapsedTime = 0;


        while (true)
        {
            if (elapsedTime >= 1.0F)
            {
                Application.LoadLevel(NiveauSuivant);
                break;
            }
            else
            {
                elapsedTime += Time.deltaTime;
                yield return null;
            }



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

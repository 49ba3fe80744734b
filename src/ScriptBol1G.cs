/*
 * Works like ScriptBol, with an extra step on filling. Besides playing the listed animations, it
 * deactivates the wall trigger object, plays the wall's clip forward and destroys the wall 3
 * seconds later. A blue cube entering points the manager's pull at this bowl, and a red or blue
 * cube leaving clears it.
 */
using UnityEngine;

public class ScriptBol1G : MonoBehaviour {


    private GameObject Manager;
    private EntitesManagerClean ScriptManager;
    private bool Activated = false;
    private int NumberEnt = 0;
    public int NombreNecessaire;
    public GameObject[] aAnimer;
    public GameObject TriggerMurAmovible;
    public GameObject MurAmovible;

    private float Compteur = 0;

    // Use this for initialization
	void Start () {

        Manager = GameObject.FindWithTag("Manager");
        ScriptManager = Manager.GetComponent<EntitesManagerClean>();
	
	}
	
	// Update is called once per frame
	void Update () {

      

        // Activated latches, so this block runs a single time even if entities leave and return.
        if(NumberEnt >= NombreNecessaire && Activated == false)
        {
            Activated = true;
            
          

                foreach (GameObject AAnimer in aAnimer)
                {
                    AAnimer.animation.Play();

                   
                }

                // An inactive object receives no trigger events, so the wall trigger stops
                // reacting.
                this.TriggerMurAmovible.SetActive(false);

                MurAmovible.animation["MurAmovible"].speed = 1.0F;
                // The clip is rewound when stopped and played only when its time is not 0; either
                // way the wall is destroyed 3 seconds later.
                if (MurAmovible.animation["MurAmovible"].time != 0)
                {

                    if (MurAmovible.animation.isPlaying == false)
                    {
                        MurAmovible.animation["MurAmovible"].time = 0.0F;

                    }

                MurAmovible.animation.Play("MurAmovible");
            }
                Destroy(MurAmovible, 3F);

            Debug.Log("Active");
            
        }



	}

    void OnTriggerEnter(Collider other)
    {

        if(other.CompareTag("Entites"))
        {
            NumberEnt++;
        }
        if(other.CompareTag("Bleu"))
        {
            ScriptManager.DansVase = true;
            ScriptManager.HautBol = this.transform.gameObject;
            Debug.Log("Ca Marche");
            
        }
        // Once active, a new entry ends the pull toward this bowl, not toward another one.
        if(Time.timeSinceLevelLoad >= Compteur && Activated == true && ScriptManager.HautBol == this.transform.gameObject)
        {
            ScriptManager.DansVase = false;
         
        }





    }

    void OnTriggerExit(Collider other)
    {

        if (other.CompareTag("Entites"))
        {
            NumberEnt--;
        }

        if(other.CompareTag("Bleu")||other.CompareTag("Rouge"))
        {
            ScriptManager.DansVase = false;
            Debug.Log("Ca Marche");
            }
        }


    }

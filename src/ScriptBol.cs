/*
 * Counts entities inside a bowl and, once NombreNecessaire is reached, plays each listed animation
 * a single time. A blue cube entering makes the manager pull entities toward this bowl through
 * DansVase and HautBol, and a red or blue cube leaving ends that pull.
 */
using UnityEngine;

public class ScriptBol : MonoBehaviour {


    private GameObject Manager;
    private EntitesManagerClean ScriptManager;

    /// <summary>
    /// Read-only view of whether the bowl has filled.
    /// </summary>
    public bool Activated
    {
        get { return _Activated;  }
    }
    private bool _Activated = false;

    private int NumberEnt = 0;
    public int NombreNecessaire;
    public GameObject[] aAnimer;

    private float Compteur = 0;

    // Use this for initialization
	void Start () {

        Manager = GameObject.FindWithTag("Manager");
        // Needs an object tagged Manager carrying EntitesManagerClean to exist at start.
        ScriptManager = Manager.GetComponent<EntitesManagerClean>();
	
	}
	
	// Update is called once per frame
	void Update () {

      

        // _Activated latches, so entities that later leave the bowl neither replay nor stop the
        // animations.
        if(NumberEnt >= NombreNecessaire && _Activated == false)
        {
            _Activated = true;
            
          

                foreach (GameObject AAnimer in aAnimer)
                {
                    AAnimer.animation.Play();


                }
            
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
            
            
        }
        // Compteur stays 0, so once the bowl is active any entry stops the pull toward it; a pull
        // toward another bowl is left alone.
        if(Time.timeSinceLevelLoad >= Compteur && _Activated == true && ScriptManager.HautBol == this.transform.gameObject)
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

        // Clears DansVase even when the pull points at another bowl.
        if(other.CompareTag("Bleu")||other.CompareTag("Rouge"))
        {
            ScriptManager.DansVase = false;
  
            }
        }


    }

/*
 * Moves the objects listed in EntitesListe each physics step, all steered by a single cube: away
 * from it if the cube is tagged red, toward it if not, or toward HautBol while DansVase is set.
 * UpdateEntiteList rebuilds the list and picks that cube at the end of the frame through a
 * coroutine, and it must run before FixedUpdate can steer anything. Entities that fall below a
 * fixed height are put back at the player's position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EntitesManagerClean : MonoBehaviour {





    public List<GameObject> EntitesListe = new List<GameObject>();


    /// <summary>
    /// Set only by CoUpdateEntiteList, which picks a blue cube when one exists and otherwise a red
    /// one.
    /// </summary>
    private GameObject DieuCube;
     

    private float ValeurForce;
    public bool DansVase = false;
    public GameObject HautBol;


    // Use this for initialization
    void Start()
    {



       
    }
  
    void FixedUpdate()
    {

        for (int i = 0; i < EntitesListe.Count; i++)
        {
            // Destroyed objects compare equal to null in Unity, so their entries are dropped here.
            if(EntitesListe[i] != null)
            {
                if(!EntitesListe[i].rigidbody.isKinematic)
                {
                    if (DansVase)
                    {
                        EntitesListe[i].rigidbody.MovePosition(EntitesListe[i].transform.position + Deplacement(HautBol, EntitesListe[i], true) * Time.deltaTime);
                    }
                    else if (DieuCube.tag == "Rouge")
                    {
                        EntitesListe[i].rigidbody.MovePosition(EntitesListe[i].transform.position + Deplacement(DieuCube, EntitesListe[i], false) * Time.deltaTime);
                    }
                    else
                    {
                        EntitesListe[i].rigidbody.MovePosition(EntitesListe[i].transform.position + Deplacement(DieuCube, EntitesListe[i], true) * Time.deltaTime);
                    }
                }
                    
                if (EntitesListe[i].transform.position.y <= -21.64796)
                {

                    EntitesListe[i].transform.position = GameObject.FindWithTag("Player").transform.position;

                }
            }
            else
            {
                EntitesListe.RemoveAt(i);
            }
            
        }

    }

    public void UpdateEntiteList()
    {
        
        StartCoroutine(CoUpdateEntiteList());

      
    }

    IEnumerator CoUpdateEntiteList()
    {
        // The list stays empty until the end of the frame, so any FixedUpdate in between moves
        // nothing.
        EntitesListe.Clear();

        

        yield return new WaitForEndOfFrame();

        GameObject[] Entites = GameObject.FindGameObjectsWithTag("Entites");
        for (int i = 0; i < Entites.Length; i++)
        {

            EntitesListe.Add(Entites[i]);

        }

        if (GameObject.FindWithTag("Bleu") != null)
        { 
            DieuCube = GameObject.FindWithTag("Bleu");

        }
        else
        {
            DieuCube = GameObject.FindWithTag("Rouge");

        }
        
    }
    

    /// <summary>
    /// Returns a velocity in units per second. Example: 5 units from a red cube gives 6 units/s
    /// straight away from a point 1 unit below it, and 2 units from a blue cube gives 2 units/s
    /// toward a point 1 unit above it.
    /// </summary>
    private Vector3 Deplacement(GameObject _Cube, GameObject _Entite, bool _Attirer)
    {
        Vector3 Valeur = new Vector3(0, 0, 0);

        //Calcul de la Direction dans laquelle l'objet se déplace
        if (!_Attirer)
        {
            Valeur = _Cube.transform.position - new Vector3(0.0f, 1.0f, 0.0f) - _Entite.transform.position;
        }
        else
        {
            Valeur = _Cube.transform.position - new Vector3(0.0f, -1.0f, 0.0f) - _Entite.transform.position;
        }




        //Calcul de la distance entre l'objet et le Dieu Cube
        float Distance = Vector3.Distance(_Cube.transform.position, _Entite.transform.position);
        Valeur.Normalize();



        if (!_Attirer)
        {
            if (Distance != 0.0f)
            {
                ValeurForce = 6.0f;
                Valeur *= ValeurForce;
            }
            Valeur = -Valeur;
        }
        else
        {
            if (Distance > 3.0f || DansVase)
            {
                ValeurForce = 6.0f;
                Valeur *= ValeurForce;
            }
            else if (Distance < 3.0f && !DansVase)
            {


                ValeurForce = 1.0f * Distance;
                Valeur *= ValeurForce;
            }
        }
        
        
      return Valeur;


    }



}

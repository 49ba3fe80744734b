/*
 * Moves every object tagged Entites each physics step by the sum of one contribution per coloured
 * cube: each red cube pushes it away and each blue cube pulls it in. The tag lists are rebuilt
 * every step, so retagged, spawned or destroyed objects take effect at once. DansVase and HautBol
 * are set from outside and redirect every blue pull toward HautBol.
 */
using UnityEngine;

public class EntitesManager : MonoBehaviour {

    



    

    private GameObject[] Entites;
    private GameObject[] DieuxCubeR;
    private GameObject[] DieuxCubeB;

    private Vector3 speed = new Vector3(0, 0, 0);

    private Vector3 DirectionGlobale= new Vector3(0, 0, 0);

    private float ValeurForce;
    public bool DansVase = false;
    public GameObject HautBol;


	// Use this for initialization
	void Start () {

     
        
        Screen.showCursor = false;
	
	}
	void FixedUpdate()
	{

        	
			Entites = GameObject.FindGameObjectsWithTag("Entites");	
			DieuxCubeR = GameObject.FindGameObjectsWithTag("Rouge");
            DieuxCubeB = GameObject.FindGameObjectsWithTag("Bleu");

			foreach (GameObject Entite in Entites) 
			{
                // DirectionGlobale is a shared field that Deplacement adds into, so it must be
                // zeroed before each entity's sum.
                DirectionGlobale = new Vector3(0, 0, 0);
		    	


                foreach (GameObject Dieu in DieuxCubeR)
                {
                    Deplacement(Dieu, Entite, false);

                }

                foreach (GameObject DieuB in DieuxCubeB)
                {
                    // With DansVase set, each blue cube still adds one pull, all aimed at HautBol,
                    // so two blue cubes double it.
                    if (DansVase)
                    {
                        Deplacement(HautBol, Entite, true);
                    }
                    else
                    {
                        Deplacement(DieuB, Entite, true);
                    }
                }



				if(!Entite.rigidbody.isKinematic)
                {
                    // In FixedUpdate Time.deltaTime is the fixed step, so DirectionGlobale acts as
                    // a speed in units per second.
                    Entite.rigidbody.MovePosition(Entite.transform.position + DirectionGlobale * Time.deltaTime);
                } 
                else if(Entite.rigidbody.isKinematic)
                {
                    DirectionGlobale = new Vector3(0,0,0);
                }
                

			}


		 	


	}

    private void Deplacement(GameObject _Cube, GameObject _Entite,bool _Attirer)
    {

        //Calcul de la Direction dans laquelle l'objet se déplace
        if (!_Attirer)
        {
            speed = _Cube.transform.position - new Vector3(0.0f, 1.0f, 0.0f) - _Entite.transform.position;
        }
        else
        {
            speed = _Cube.transform.position - new Vector3(0.0f, -1.0f, 0.0f) - _Entite.transform.position;
        }
       
        
        


        //Calcul de la distance entre l'objet et le Dieu Cube
       float Distance =  Vector3.Distance(_Cube.transform.position,_Entite.transform.position);
       speed.Normalize();
       


       if (!_Attirer)
       {
           if (Distance != 0.0f)
           {
               ValeurForce = 6.0f;
               speed *= ValeurForce;
           }
       }
       else
       {
           // Example: an entity 2 units from the cube gets 2 units/s toward it, easing as it
           // closes in, and beyond 3 units it gets a flat 6 units/s. At exactly 3 with no bowl
           // neither branch runs, so the unit vector adds 1 unit/s.
           if (Distance > 3.0f || DansVase)
           {
               ValeurForce = 6.0f;
               speed *= ValeurForce;
           }
           else if(Distance < 3.0f && !DansVase )
           {


               ValeurForce = 1.0f * Distance;
               speed *= ValeurForce;
           }
       }
       
       


       if (!_Attirer)
       {

           DirectionGlobale -= speed;
       }
       else
       {
           DirectionGlobale += speed;
       }

       
    }



}

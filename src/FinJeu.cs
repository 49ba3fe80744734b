/*
 * Ends the game. A red or blue cube entering the trigger is frozen and moved to a fixed spot, and
 * a coroutine then slides two walls in opposite directions while fading two planes to opaque,
 * loading the Credits scene once the fade completes. While a cube stays inside, it is also
 * recoloured to the field's colour, as in ChampDeForce.
 */
using UnityEngine;
using System.Collections;

public class FinJeu : MonoBehaviour {

    public Material BleuMaterial;
    public Material RougeMaterial;
    public Material BatonCouleurMaterial;
    public Color BatonBleu;
    public Color BatonRouge;
    public bool ChampRouge = false;

    private bool DansRouge = false;
    private bool DansBleu = false;

    public Transform Wall1;
    public Transform Wall2;
    private bool _hasEnded = false;
    
    public GameObject _endPlane;
    public GameObject _endPlane2;

    private Color32 FonduCouleurStart;
    private Color32 FonduCouleurEnd;
    




    void Start()
    {

        FonduCouleurStart = _endPlane.renderer.material.color;
        // The fade target keeps the plane's starting colour and only raises alpha to 255.
        FonduCouleurEnd = new Color32(FonduCouleurStart.r, FonduCouleurStart.g, FonduCouleurStart.b, 255);


    }
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Bleu") || other.CompareTag("Rouge"))
        {
            StartCoroutine(WallStartMoving());
            // Making the cube kinematic stops physics from moving it after the teleport.
            other.rigidbody.isKinematic = true;

            other.transform.position = new Vector3(-68.0F, -5.0F, 20.0F);

        }
        else if(other.CompareTag("Player"))
        {
            Debug.Log("Fin2");
        }
         

    }


    IEnumerator WallStartMoving()
    {
        _hasEnded = true;
        float valeur = 0;
        while(true)
        {
            Wall1.Translate(Vector3.right * Time.deltaTime * 0.20F);
            Wall2.Translate(Vector3.right * Time.deltaTime * -0.20F);
            
            // At 0.05 per second the fade takes 1 / 0.05 = 20 seconds before the scene loads.
            valeur += 0.05F * Time.deltaTime;
            _endPlane.renderer.material.color = Color.Lerp(FonduCouleurStart, FonduCouleurEnd,valeur);
            _endPlane2.renderer.material.color = _endPlane.renderer.material.color;
            if(valeur >= 1.0F)
            {
                Application.LoadLevel("Credits");
            }
           

            yield return null;
        }

       


       
        
    }



   
        /// <summary>
        /// Retagging a cube to the other colour changes whether the entity managers push or pull
        /// with it.
        /// </summary>
        void OnTriggerStay(Collider other)
        {
            if (ChampRouge)
            {
                if (other.CompareTag("Bleu"))
                {
                    other.tag = "Rouge";
                    other.renderer.material = RougeMaterial;
                    BatonCouleurMaterial.color = BatonRouge;
                }

            }
            else if (!ChampRouge)
            {
                if (other.CompareTag("Rouge"))
                {
                    other.tag = "Bleu";
                    other.renderer.material = BleuMaterial;
                    BatonCouleurMaterial.color = BatonBleu;
                }

            }

        }






    

}

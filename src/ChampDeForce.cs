/*
 * Makes a trigger volume act as a colour field, red when ChampRouge is set and blue otherwise. The
 * player entering sets one of two flags that OnGUI reads to draw a full-screen overlay, and
 * leaving clears both. Meanwhile any collider tagged with the other colour that stays inside is
 * retagged, given the field's material, and the shared stick material takes the field's colour.
 */
using UnityEngine;

public class ChampDeForce : MonoBehaviour {

    public Material BleuMaterial;
    public Material RougeMaterial;
    public Texture2D ChampForceBleu;
    public Texture2D ChampForceRouge;
    public Material BatonCouleurMaterial;
    public Color BatonBleu;
    public Color BatonRouge;
    public bool ChampRouge = false;

    private bool DansRouge = false;
    private bool DansBleu= false;


   
    void OnGUI()
    {
        if (DansRouge)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), ChampForceRouge);
        }
        else if(DansBleu)
        {

            // The blue overlay is drawn only when a texture is assigned.
            if(ChampForceBleu != null)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), ChampForceBleu);
        }
    }

	// Use this for initialization
	void Start () {

	}
	




	// Update is called once per frame
	void Update () {
	
	}

void OnTriggerEnter(Collider other)
{
    if(other.CompareTag("Player"))
    {
        if (ChampRouge)
        {
            DansRouge = true;
            DansBleu = false;
        }
        else if(!ChampRouge)
        
        {
            DansBleu = true;
            DansRouge = false;
        }
    }
}

    void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            DansBleu = false;
            DansRouge = false;
        }

    }


    /// <summary>
    /// The new tag is what EntitesManager reads on its next step, so a converted cube switches
    /// between pushing and pulling entities.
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
        else if(!ChampRouge)
        {
            if(other.CompareTag("Rouge"))
            {
                other.tag = "Bleu";
                other.renderer.material = BleuMaterial;
                BatonCouleurMaterial.color = BatonBleu;
            }

        }

    }



}

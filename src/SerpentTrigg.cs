/*
 * Counts entities dropped into any SerpentTrigg, removing each half a second after entry, and
 * opens doors once 15 have gone in.
 */
using UnityEngine;

public class SerpentTrigg : MonoBehaviour {

    /// <summary>
    /// Static fields are shared by every SerpentTrigg, and each instance's Start resets them, so
    /// the count is global to the level.
    /// </summary>
    public static int BoulesVoulues = 15;
    static int BoulesIn;
    static bool DoorOppened;

    public bool ActiveGenerateur = false;
    public GameObject Generateur;

    public GameObject[] Portes;




	void Start () {

        BoulesIn = 0;
        BoulesVoulues = 15;
        DoorOppened = false;
	}
	
	void Update () {

        // Because DoorOppened is shared, only the first instance to see the total opens its own
        // doors and generator.
        if (BoulesVoulues <= BoulesIn && DoorOppened == false)
        {
            foreach(GameObject Porte in Portes)
            {
                Porte.animation.Play();
                
                
            
            }
            if (ActiveGenerateur == true)
            {
                Generateur.SetActive(true);
            }
            DoorOppened = true;
        }



	}

	void OnTriggerEnter(Collider other)
	{
        if (other.CompareTag("Entites"))
        {
            BoulesIn++;
            Destroy(other.gameObject, 0.5F);

        }



	}
}

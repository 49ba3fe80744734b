/*
 * Uses the same counter as SerpentTrigg but with its own static fields, so the two keep separate
 * totals.
 */
using UnityEngine;

public class SerpentTrigg2 : MonoBehaviour {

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

        if (BoulesVoulues <= BoulesIn && DoorOppened == false)
        {
            foreach(GameObject Porte in Portes)
            {
                Porte.animation.Play();
                
                
            
            }
             if(ActiveGenerateur == true)
            {
                Generateur.SetActive(true);            
            }
            DoorOppened = true;
        }



	}

	void OnTriggerEnter(Collider other)
	{
        // With BoulesIn at 16 or more, entering entities stay in place and are not counted; the
        // doors open at 15, the value Start restores.
        if (BoulesIn <16)
        {
            if (other.CompareTag("Entites"))
            {
                BoulesIn++;
                Destroy(other.gameObject, 0.5F);

            }

        }



	}
}

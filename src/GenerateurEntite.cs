/*
 * Spawns the entity prefab in two rows next to this object, asks the manager to rebuild its list,
 * then removes itself.
 */
using UnityEngine;

public class GenerateurEntite : MonoBehaviour {


    public Transform prefab;
    public int NombreDEntite;
   

	// Use this for initialization
	void Start () {


        // Columns run while i < NombreDEntite / 2, so 6 gives 3 columns and 6 objects, and 5 also
        // gives 3 columns (i = 0, 1, 2) and 6 objects.
        for (int i = 0; i < NombreDEntite*0.5 ;i++)
        {

            for (int b = 0; b < 2; b++)
            {
                Instantiate(prefab, new Vector3(i * 0.5F + this.gameObject.transform.position.x, b * 1f + this.gameObject.transform.position.y, this.gameObject.transform.position.z), Quaternion.identity);
               
            }

            
        }

       GameObject.FindGameObjectWithTag("Manager").GetComponent<EntitesManagerClean>().UpdateEntiteList();
       Destroy(this.gameObject);


            
         
        

        
	
	}
    
    
    
 
    


}

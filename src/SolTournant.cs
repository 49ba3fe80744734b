using UnityEngine;

public class SolTournant : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Spins at 50 degrees per second about the local y axis.
        transform.Rotate(new Vector3(0,50* Time.deltaTime,0));
	}

  
}

using UnityEngine;

public class Bumper : MonoBehaviour {

    public float Force=20f;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only the carried cube (tagged Rouge or Bleu) is launched; the player and creatures pass
    /// through.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Rouge")||other.gameObject.CompareTag("Bleu"))
        {
            audio.Play();
            // Velocity is replaced, not added to, so the cube leaves along the bumper's local
            // forward at Force units per second whatever its incoming speed.
            other.rigidbody.velocity = transform.TransformDirection(Vector3.forward)*Force;
        }
    }
}

/*
 * Lets the player pull a non-kinematic rigidbody hit by a forward raycast, hold it in front of
 * this transform, then drop or launch it. Update turns button presses into the ObjectGrab and
 * TirObjet flags, and ignores input while GuiViseur reports paused. FixedUpdate acts on those
 * flags: it calls castRay on every physics step while grabbing, and releaseObject otherwise.
 * catchedObject records whether the held object has come close enough to be thrown.
 */
using System;
using UnityEngine;

[Serializable]
public class GravityGunFixe : MonoBehaviour
{
	public float multiplier;
	private Rigidbody hittedRigidbody;
	private RaycastHit hit;
	private float distanceToGun;
	private bool catchedObject;
	public float vitesse;
	private bool ObjectGrab;
	private bool TirObjet;
	private GuiViseur ScriptViseur;

	public GravityGunFixe()
	{
		multiplier = 5f;
		distanceToGun = 3f;
		vitesse = 5f;
	}

	public virtual void  Start()
	{
		ScriptViseur = (GuiViseur)GetComponent("GuiViseur");
	}

    public virtual void  Update()
    {
		if (!ScriptViseur.Paused)
		{
			// Grab works as a toggle: pressing it with nothing held starts grabbing, and pressing
			// it while holding drops the object.
			if (Input.GetButtonDown("Grab") && hittedRigidbody == null)
				ObjectGrab = true;
			else if (Input.GetButtonDown("Grab") && hittedRigidbody != null)
			{
				ObjectGrab = false;
				TirObjet = false;
			}
			else if (Input.GetButtonDown("Fire2") && hittedRigidbody != null)
			{
				ObjectGrab = false;
				TirObjet = true;
			}
		}
	}

    public virtual void  FixedUpdate()
	{
		// An object that becomes kinematic while held is dropped without being thrown.
		if (hittedRigidbody != null && hittedRigidbody.isKinematic)
		{
			ObjectGrab = false;
			TirObjet = false;
		}

		if (ObjectGrab)
			castRay();
		else 
		{
			if (hittedRigidbody != null)
			{
				// A plain drop clears catchedObject, so releaseObject adds no velocity. After
				// Fire2 the flag is kept, so a near object gets thrown.
				if (!TirObjet)
					catchedObject = false;
				releaseObject();
			}
		}
    }

	public virtual void  castRay()
	{
		Vector3 forward;

		if (hittedRigidbody == null)
		{
		    forward = transform.TransformDirection(Vector3.forward);

		    if (Physics.Raycast(transform.position, forward, out hit, 1000.0f))
			{
				if (hit.rigidbody && hittedRigidbody == null && !hit.rigidbody.isKinematic)
				{
					if (hit.rigidbody.isKinematic)
					{
						hit.rigidbody.isKinematic = false;
						hit.transform.parent = null;
					}
					if (hit.rigidbody.gameObject.CompareTag("Entites"))
						audio.Play();
					hittedRigidbody = hit.rigidbody;
					hittedRigidbody.useGravity = false;
				}
			}
		}
		else if (hittedRigidbody != null)
		{
			float distanceToGunManipBox = Vector3.Distance(hittedRigidbody.transform.position, transform.position);
			forward = transform.TransformDirection(Vector3.forward);
			Ray ray = new Ray(transform.position, forward);
			Vector3 nouvelleDestination = ray.GetPoint(distanceToGun);
			moveObject(hittedRigidbody, nouvelleDestination);
			
			// The object counts as caught once it is within one unit past the hold distance, which
			// is 4 with the default of 3.
			if (distanceToGunManipBox <= distanceToGun + 1) 
			{
				catchedObject = true;
			}
		}
    }

	public virtual void  releaseObject()
	{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		if (catchedObject)
			hittedRigidbody.velocity = forward * vitesse *10;
		hittedRigidbody.useGravity = true;
		hittedRigidbody = null;
		catchedObject = false;
	}

	public virtual void  moveObject(Rigidbody _rigidbody, Vector3 _vector)
	{
		Vector3 moveToVector = _vector - _rigidbody.transform.position;
		// Moving a deltaTime-scaled fraction of the remaining gap makes the object ease toward the
		// hold point instead of snapping to it.
		_rigidbody.transform.Translate(moveToVector * Time.deltaTime * 10, Space.World);
	}
}

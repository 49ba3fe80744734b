/*
 * On each Fire1 press while not paused, raycasts forward from this transform and flips a hit
 * rigidbody between the Rouge and Bleu tags. It also swaps the object's material and tints the
 * shared baton material to match the new colour. Objects with any other tag are left unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class ScriptTirJs : MonoBehaviour
{
	public float multiplier;
	private Rigidbody hittedRigidbody;
	private RaycastHit hit;
	private float distanceToGun;
	private bool catchedObject;
	public Material RougeMaterial;
	public Material BleuMaterial;
	public Material BatonCouleurMaterial;
	public Color BatonBleu;
	public Color BatonRouge;
	private GuiViseur ScriptViseur;

	public ScriptTirJs()
	{
		multiplier = 5f;
		distanceToGun = 3f;
	}

	public virtual void  Start()
	{
		// The baton starts blue and then shows the colour of the last object it switched.
		BatonCouleurMaterial.color = BatonBleu;
		ScriptViseur = (GuiViseur)GetComponent("GuiViseur");
	}

	public virtual void  Update()
	{
		if (Input.GetButtonDown("Fire1") && !ScriptViseur.Paused)
			castRay();
	}

	public virtual void  castRay()
	{
		Vector3 forward;

		forward = transform.TransformDirection(Vector3.forward);

		if (Physics.Raycast(transform.position, forward, out hit, 1000.0f))
		{
			if (hit.rigidbody && hittedRigidbody == null)
			{
				hittedRigidbody = hit.rigidbody;
				if (hittedRigidbody.tag == "Rouge")
				{
					hittedRigidbody.tag = "Bleu";
					hittedRigidbody.renderer.material = BleuMaterial;
					BatonCouleurMaterial.color = BatonBleu;
				}
				else if (hittedRigidbody.tag == "Bleu")
				{
					hittedRigidbody.tag = "Rouge";
					hittedRigidbody.renderer.material = RougeMaterial;
					BatonCouleurMaterial.color = BatonRouge;
				}
			}
			// Clearing the field after every ray hit keeps the null check above from blocking the
			// next shot.
			hittedRigidbody = null;
		}
	}
}

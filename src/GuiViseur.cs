using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// HUD of the player's camera: the crosshair, the pause that the guns read, and the fade to black
/// that FinNiveau starts by name before the next level loads.
/// </summary>
[Serializable]
public class GuiViseur : MonoBehaviour
{
	public Texture2D Viseur;
	public Texture2D FonduNoir;
	public bool Paused;
	private bool Fin;
	private float Fondu;

	public virtual void  Update()
	{
		if (Input.GetButtonDown("Cancel"))
			Paused = !Paused;
	}

	public virtual void  OnGUI()
	{
		if (Fin)
		{
			// The black texture is drawn full screen through GUI.color, transparent to opaque.
			Color couleur = GUI.color;
			GUI.color = new Color(couleur.r, couleur.g, couleur.b, Fondu);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), FonduNoir);
			GUI.color = couleur;
		}
		else if (!Paused)
			GUI.DrawTexture(new Rect(Screen.width / 2 - 16, Screen.height / 2 - 16, 32, 32), Viseur);
	}

	/// <summary>
	/// Fades in over one second; the crosshair is no longer drawn.
	/// </summary>
	public virtual IEnumerator EndLevel()
	{
		Fin = true;
		for (Fondu = 0; Fondu < 1.0f; Fondu += Time.deltaTime)
			yield return null;
		Fondu = 1.0f;
	}
}

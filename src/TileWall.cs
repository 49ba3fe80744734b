/*
 * Sets the main texture's tiling from the object's world Y and Z scale, once at start.
 */
using UnityEngine;

public class TileWall : MonoBehaviour {

    float ScalePerso = 1f;


	void Start () {
        gameObject.renderer.material.SetTextureScale("_MainTex", new Vector2(gameObject.transform.lossyScale.y * ScalePerso, gameObject.transform.lossyScale.z * ScalePerso));
	
	}
	



}

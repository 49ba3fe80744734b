/*
 * Sets the main texture's tiling from the object's world X and Z scale times 0.55, once at start.
 */
using UnityEngine;


public class AutoTIle : MonoBehaviour {

    float ScalePerso =0.55f;



    // Use this for initialization
    void Start () {
        gameObject.renderer.material.SetTextureScale("_MainTex", new Vector2(gameObject.transform.lossyScale.x * ScalePerso, gameObject.transform.lossyScale.z*ScalePerso));


    }
    



}

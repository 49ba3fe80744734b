/*
 * Plays a sprite-sheet animation by setting the main texture's scale to one tile and moving its
 * offset to the tile that matches the elapsed game time.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimPoyas : MonoBehaviour
{
	public int uvAnimationTileX;
	public int uvAnimationTileY;
	public float framesPerSecond;

	public AnimPoyas()
	{
		uvAnimationTileX = 24;
		uvAnimationTileY = 1;
		framesPerSecond = 10f;
	}

	public virtual void  Update()
    {
		int index = (int)(Time.time * this.framesPerSecond);
		// With the defaults of 24 by 1 tiles at 10 fps, at 5.35 seconds the index is 53 % 24 = 5,
		// so the size is (1/24, 1) and the offset is (5/24, 0).
		index = index % (this.uvAnimationTileX * this.uvAnimationTileY);
		Vector2 size = new Vector2(1.0f / this.uvAnimationTileX, 1.0f / this.uvAnimationTileY);
		int uIndex = index % this.uvAnimationTileX;
		int vIndex = index / this.uvAnimationTileX;
		// The row offset is measured down from the top of the texture, so row 0 uses the topmost
		// band.
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);
    }
    
}

/*
 * Checks decoration components by building objects with Scene's helpers, stepping Engine, then
 * reading the renderer material or transform. The three cases are texture tiling taken from scale,
 * a platform turning at a fixed rate, and a sprite strip animation that wraps.
 */
using System;
using UnityEngine;
using Xunit;

public class TestsDecor : Scene
{
    [Fact]
    public void LeCarrelageSuitLEchelle()
    {
        GameObject sol = Objet("Untagged", new Vector3(0, 0, 0));
        sol.transform.localScale = new Vector3(10, 1, 4);
        sol.AddComponent<Renderer>();
        sol.AddComponent<AutoTIle>();
        GameObject mur = Objet("Untagged", new Vector3(0, 0, 0));
        mur.transform.localScale = new Vector3(1, 3, 5);
        mur.AddComponent<Renderer>();
        mur.AddComponent<TileWall>();

        Engine.Frame();

        // The floor tiling follows x and z at 0.55 per unit, so 10 × 0.55 = 5.5 and 4 × 0.55 =
        // 2.2. The wall takes its y and z scale unchanged.
        Assert.Equal(5.5f, sol.renderer.material.mainTextureScale.x, 3);
        Assert.Equal(2.2f, sol.renderer.material.mainTextureScale.y, 3);
        Assert.Equal(3f, mur.renderer.material.mainTextureScale.x, 3);
        Assert.Equal(5f, mur.renderer.material.mainTextureScale.y, 3);
    }

    [Fact]
    public void SolTournantTourneDeCinquanteDegresParSeconde()
    {
        GameObject sol = new GameObject("Sol");
        sol.AddComponent<SolTournant>();

        Engine.Run(1);

        double angle = 50 * Math.PI / 180;
        // A 50° yaw about y turns forward (0, 0, 1) into (sin 50°, 0, cos 50°).
        Egal(new Vector3((float)Math.Sin(angle), 0, (float)Math.Cos(angle)), sol.transform.TransformDirection(Vector3.forward));
    }

    [Fact]
    public void AnimPoyasDefileLesVignettes()
    {
        GameObject poyas = new GameObject("Poyas");
        Material material = poyas.AddComponent<Renderer>().material;
        poyas.AddComponent<AnimPoyas>();

        Engine.Run(0.54f);
        Assert.Equal(5f / 24, material.mainTextureOffset.x, 4);
        Assert.Equal(0f, material.mainTextureOffset.y, 4);
        // Each frame is 1/24 of the strip width, so the offset moves in steps of 1/24.
        Assert.Equal(1f / 24, material.mainTextureScale.x, 4);
        Assert.Equal(1f, material.mainTextureScale.y, 4);

        Engine.Run(1.9f);
        // After 2.44 s in total the offset is back at 0, so the strip wraps after its last frame.
        Assert.Equal(0f, material.mainTextureOffset.x, 4);
        Assert.Equal(0f, material.mainTextureOffset.y, 4);
    }
}

/*
 * Drives player weapons and the HUD through key presses on Engine, then checks tags, rigidbodies,
 * audio and the textures drawn. GravityGunFixe grabs and releases on Grab and throws on Fire2, and
 * ScriptTirJs switches a cube between Rouge and Bleu on Fire1. Cancel pauses both weapons and
 * hides the crosshair GUI, which also runs an end-of-level fade.
 */
using UnityEngine;
using Xunit;

public class TestsJoueur : Scene
{
    [Fact]
    public void GravityGunAttrapeLacheEtLance()
    {
        GameObject joueur = Joueur();
        joueur.AddComponent<GravityGunFixe>();
        GameObject entite = Corps("Entites", new Vector3(0, 0, 10));

        Engine.Press("Grab");
        Engine.Run(1);
        // After 1 s the grabbed entity is held 3 units in front of the player with gravity off,
        // and the gun's sound is playing.
        Egal(new Vector3(0, 0, 3), entite.transform.position);
        Assert.False(entite.rigidbody.useGravity);
        Assert.True(joueur.audio.isPlaying);

        Engine.Press("Grab");
        Engine.Run(0.1f);
        Assert.True(entite.rigidbody.useGravity);
        // A second Grab drops the entity with gravity restored and no leftover velocity.
        Egal(new Vector3(0, 0, 0), entite.rigidbody.velocity);

        Engine.Press("Grab");
        Engine.Run(0.1f);
        Engine.Press("Fire2");
        Engine.Run(0.04f);
        // Fire2 while holding throws the entity at 50 units/s along the view direction and turns
        // its gravity back on.
        Egal(new Vector3(0, 0, 50), entite.rigidbody.velocity);
        Assert.True(entite.rigidbody.useGravity);
    }

    [Fact]
    public void UnCorpsCinematiqueAnnuleLaPrise()
    {
        Joueur().AddComponent<GravityGunFixe>();
        GameObject cube = Corps("Bleu", new Vector3(0, 0, 10));
        cube.rigidbody.isKinematic = true;

        Engine.Press("Grab");
        Engine.Run(0.5f);
        // A kinematic body is not pulled: it stays at z = 10 with gravity on.
        Assert.True(cube.rigidbody.useGravity);
        Egal(new Vector3(0, 0, 10), cube.transform.position);

        cube.rigidbody.isKinematic = false;
        Engine.Run(0.1f);
        // Clearing isKinematic while the grab is still pressed lets the grab take hold, which
        // turns gravity off.
        Assert.False(cube.rigidbody.useGravity);

        cube.rigidbody.isKinematic = true;
        Engine.Frame();
        Assert.True(cube.rigidbody.useGravity);
        Engine.Press("Fire2");
        Engine.Run(0.04f);
        // Making the body kinematic again drops it, and Fire2 then gives it no velocity.
        Egal(new Vector3(0, 0, 0), cube.rigidbody.velocity);
    }

    [Fact]
    public void ScriptTirJsInverseLaCouleurDuCube()
    {
        ScriptTirJs tir = Joueur().AddComponent<ScriptTirJs>();
        tir.RougeMaterial = new Material();
        tir.BleuMaterial = new Material();
        tir.BatonCouleurMaterial = new Material();
        tir.BatonBleu = new Color(0, 0, 1, 1);
        tir.BatonRouge = new Color(1, 0, 0, 1);
        GameObject cube = Corps("Rouge", new Vector3(0, 0, 10));

        Engine.Frame();
        // Before any shot the staff colour is BatonBleu.
        Assert.Equal(tir.BatonBleu, tir.BatonCouleurMaterial.color);

        Engine.Press("Fire1");
        Engine.Frame();
        Assert.Equal("Bleu", cube.tag);
        Assert.Same(tir.BleuMaterial, cube.renderer.material);

        Engine.Press("Fire1");
        Engine.Frame();
        Assert.Equal("Rouge", cube.tag);
        Assert.Same(tir.RougeMaterial, cube.renderer.material);
        // After the shot that turns the cube red, the staff takes BatonRouge.
        Assert.Equal(tir.BatonRouge, tir.BatonCouleurMaterial.color);
    }

    [Fact]
    public void EnPauseLesArmesNeFontRien()
    {
        GameObject joueur = Joueur();
        joueur.AddComponent<GravityGunFixe>();
        ScriptTirJs tir = joueur.AddComponent<ScriptTirJs>();
        tir.BatonCouleurMaterial = new Material();
        GameObject cube = Corps("Rouge", new Vector3(0, 0, 10));

        Engine.Press("Cancel");
        Engine.Frame();
        Engine.Press("Grab");
        Engine.Run(0.5f);
        Engine.Press("Fire1");
        Engine.Frame();

        // Grab and Fire1 pressed while paused leave the cube's gravity, position and tag
        // untouched.
        Assert.True(cube.rigidbody.useGravity);
        Egal(new Vector3(0, 0, 10), cube.transform.position);
        Assert.Equal("Rouge", cube.tag);
    }

    [Fact]
    public void GuiViseurViseurPauseEtFondu()
    {
        GuiViseur viseur = Joueur().GetComponent<GuiViseur>();

        Engine.Frame();
        var dessin = Assert.Single(Engine.Drawn);
        Assert.Same(viseur.Viseur, dessin.texture);
        // The crosshair rectangle is centred on the screen.
        Assert.Equal(Screen.width / 2, dessin.rect.x + dessin.rect.width / 2);
        Assert.Equal(Screen.height / 2, dessin.rect.y + dessin.rect.height / 2);

        Engine.Press("Cancel");
        Engine.Frame();
        Assert.True(viseur.Paused);
        Assert.Empty(Engine.Drawn);

        Engine.Press("Cancel");
        Engine.Frame();
        // EndLevel is started by name as a coroutine. Half a second in, the black fade is partly
        // opaque, and after 1.1 s it covers the whole screen at alpha 1.
        viseur.StartCoroutine("EndLevel");
        Engine.Run(0.5f);
        dessin = Assert.Single(Engine.Drawn);
        Assert.Same(viseur.FonduNoir, dessin.texture);
        Assert.InRange(dessin.color.a, 0.3f, 0.7f);

        Engine.Run(0.6f);
        dessin = Assert.Single(Engine.Drawn);
        Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), dessin.rect);
        Assert.Equal(1, dessin.color.a);
    }
}

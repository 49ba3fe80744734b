using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene and places its objects as a scene file would.
/// </summary>
public abstract class Scene
{
    protected Scene()
    {
        Engine.Reset();
    }

    protected static GameObject Objet(string tag, Vector3 position, float taille = 1, bool trigger = false)
    {
        return Program.Boite(tag, position, taille, trigger);
    }

    /// <summary>A cube or a creature: a body with a material.</summary>
    protected static GameObject Corps(string tag, Vector3 position)
    {
        GameObject corps = Objet(tag, position);
        corps.AddComponent<Rigidbody>();
        corps.AddComponent<Renderer>();
        return corps;
    }

    /// <summary>The player's camera with its HUD and sound.</summary>
    protected static GameObject Joueur()
    {
        GameObject joueur = Objet("Player", new Vector3(0, 0, 0));
        joueur.AddComponent<AudioSource>();
        GuiViseur viseur = joueur.AddComponent<GuiViseur>();
        viseur.Viseur = new Texture2D();
        viseur.FonduNoir = new Texture2D();
        return joueur;
    }

    protected static EntitesManagerClean Manager()
    {
        GameObject manager = new GameObject("Manager");
        manager.tag = "Manager";
        return manager.AddComponent<EntitesManagerClean>();
    }

    protected static GameObject Anime(string clip, float longueur)
    {
        GameObject objet = new GameObject(clip);
        objet.AddComponent<Animation>().AddClip(clip, longueur);
        return objet;
    }

    protected static void Egal(Vector3 attendu, Vector3 v)
    {
        Assert.Equal(attendu.x, v.x, 3);
        Assert.Equal(attendu.y, v.y, 3);
        Assert.Equal(attendu.z, v.z, 3);
    }
}

/*
 * Drives entity steering, spawning and trap components through Scene's helpers and Engine's step
 * loop, then checks positions, list counts and which objects survive. The steering tests rely on
 * one frame being 0.02 s, so a speed of 6 units/s shows as a 0.12 move. The trap tests count
 * tagged entities inside a trigger and check timed removal.
 */
using System;
using UnityEngine;
using Xunit;

public class TestsEntites : Scene
{
    [Fact]
    public void EntitesManagerFuitLeRougeSuitLeBleuOuLeBol()
    {
        EntitesManager manager = new GameObject("Manager").AddComponent<EntitesManager>();
        GameObject entite = Corps("Entites", new Vector3(0, 0, 0));
        GameObject figee = Corps("Entites", new Vector3(0, 0, -20));
        figee.rigidbody.isKinematic = true;
        GameObject rouge = Corps("Rouge", new Vector3(10, 1, 0));
        Corps("Bleu", new Vector3(0, -1, 10));

        Engine.Frame();

        // 6 units/s away from the red cube and 6 toward the blue one, for one 0.02 s step.
        Egal(new Vector3(-0.12f, 0, 0.12f), entite.transform.position);
        Egal(new Vector3(0, 0, -20), figee.transform.position);

        // Untagging the red cube and pointing the manager at a bowl makes the bowl the target. z
        // falls back by 0.12 toward the bowl at z = -10, and the blue cube's pull no longer shows.
        rouge.tag = "Untagged";
        manager.DansVase = true;
        manager.HautBol = new GameObject("HautBol");
        manager.HautBol.transform.position = new Vector3(-0.12f, -1, -10);
        Engine.Frame();

        Egal(new Vector3(-0.12f, 0, 0), entite.transform.position);
    }

    [Fact]
    public void EntitesManagerCleanSuitLeCubeTrouveEtRameneLesChutes()
    {
        GameObject joueur = Objet("Player", new Vector3(0, 5, 0));
        EntitesManagerClean manager = Manager();
        GameObject entite = Corps("Entites", new Vector3(0, 0, 0));
        GameObject tombee = Corps("Entites", new Vector3(0, -30, 0));
        Corps("Rouge", new Vector3(-10, 1, 0));
        GameObject bleu = Corps("Bleu", new Vector3(0, -1, 10));

        // The list is filled before stepping, and the count of 2 includes the fallen entity.
        manager.UpdateEntiteList();
        Engine.Frame();
        Assert.Equal(2, manager.EntitesListe.Count);
        Engine.Frame();

        // The blue cube is the one followed; the red one is ignored.
        Egal(new Vector3(0, 0, 0.12f), entite.transform.position);
        // The entity at y = -30 is moved onto the player's position rather than steered.
        Egal(joueur.transform.position, tombee.transform.position);

        bleu.tag = "Rouge";
        Engine.Frame();
        // Once the followed cube is retagged Rouge, the entity no longer advances toward it, so z
        // ends below 0.12.
        Assert.True(entite.transform.position.z < 0.12f);
    }

    [Fact]
    public void AttractionProportionnelleALaDistanceSousTroisUnites()
    {
        EntitesManager manager = new GameObject("Manager").AddComponent<EntitesManager>();
        GameObject entite = Corps("Entites", new Vector3(0, 0, 0));
        GameObject bleu = Corps("Bleu", new Vector3(0, -1, 2));
        float distance = (float)Math.Sqrt(5);

        Engine.Frame();
        // Within three units the speed equals the distance: √5 ≈ 2.236 units/s for 0.02 s. All of
        // it goes along z, because the cube's y offset is dropped.
        Egal(new Vector3(0, 0, distance * 0.02f), entite.transform.position);

        // Toward a bowl the pull is 6 units/s at any distance.
        manager.DansVase = true;
        manager.HautBol = bleu;
        Engine.Frame();
        Egal(new Vector3(0, 0, distance * 0.02f + 0.12f), entite.transform.position);
    }

    [Fact]
    public void GenerateurEntiteCreeHuitEntitesEnGrilleEtSeRetire()
    {
        EntitesManagerClean manager = Manager();
        GameObject prefab = Corps("Entites", new Vector3(0, 0, 0));
        prefab.SetActive(false);
        GameObject generateur = new GameObject("Generateur");
        generateur.transform.position = new Vector3(1, 2, 3);
        GenerateurEntite script = generateur.AddComponent<GenerateurEntite>();
        script.prefab = prefab.transform;
        script.NombreDEntite = 7;

        Engine.Frame();

        // A count of 7 gives 8 entities. The first sits on the generator, and index 7 is offset
        // from it by (1.5, 1, 0).
        Assert.Equal(8, manager.EntitesListe.Count);
        Egal(new Vector3(1, 2, 3), manager.EntitesListe[0].transform.position);
        Egal(new Vector3(2.5f, 3, 3), manager.EntitesListe[7].transform.position);
        // Unity's overloaded equality makes a destroyed object compare equal to null, so this
        // checks that the generator removed itself.
        Assert.True(generateur == null);
    }

    [Fact]
    public void SerpentTriggAvaleEtOuvreAQuinze()
    {
        GameObject porte = Anime("Porte", 5);
        GameObject generateur = new GameObject("Generateur");
        generateur.tag = "Respawn";
        generateur.SetActive(false);
        SerpentTrigg piege = Objet("Untagged", new Vector3(0, 0, 0), 10, true).AddComponent<SerpentTrigg>();
        piege.Portes = new[] { porte };
        piege.ActiveGenerateur = true;
        piege.Generateur = generateur;
        // Fourteen entities in the trigger stay below the threshold; the fifteenth, added below,
        // opens the door.
        for (int i = 0; i < 14; i++)
        {
            Corps("Entites", new Vector3(0, 0, 0));
        }

        Engine.Frame();
        Assert.False(porte.animation.isPlaying);

        GameObject quinzieme = Corps("Entites", new Vector3(0, 0, 0));
        Engine.Frame();
        Assert.True(porte.animation.isPlaying);
        // FindWithTag returns only active objects, so this shows the generator was activated.
        Assert.True(GameObject.FindWithTag("Respawn") != null);

        // The swallowed entities still exist 0.4 s after opening and are all gone by 0.6 s.
        Engine.Run(0.4f);
        Assert.True(quinzieme != null);
        Engine.Run(0.2f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Entites"));
    }

    [Fact]
    public void SerpentTrigg2CompteAPartEtSArreteASeize()
    {
        GameObject porte = Anime("Porte", 5);
        GameObject porte2 = Anime("Porte", 5);
        Objet("Untagged", new Vector3(0, 0, 100), 10, true).AddComponent<SerpentTrigg>().Portes = new[] { porte };
        Objet("Untagged", new Vector3(0, 0, 0), 10, true).AddComponent<SerpentTrigg2>().Portes = new[] { porte2 };
        for (int i = 0; i < 20; i++)
        {
            Corps("Entites", new Vector3(0, 0, 0));
        }

        // The SerpentTrigg at z = 100 catches none of the entities, so its door stays shut. The
        // second trap takes 16 of the 20, leaving 4.
        Engine.Run(1);

        Assert.True(porte2.animation.isPlaying);
        Assert.False(porte.animation.isPlaying);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Entites").Length);
    }
}

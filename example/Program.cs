using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part, as Unity would load a scene, for one small level built in code,
/// then plays it for 20 seconds. The scripts do the work; the textures are blank placeholders.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Engine.Reset();

        // The player's camera, facing the blue cube along z.
        GameObject camera = Boite("Player", new Vector3(0, 1, 0), 1, false);
        camera.AddComponent<AudioSource>();
        GuiViseur viseur = camera.AddComponent<GuiViseur>();
        viseur.Viseur = new Texture2D();
        viseur.FonduNoir = new Texture2D();
        camera.AddComponent<GravityGunFixe>();
        ScriptTirJs tir = camera.AddComponent<ScriptTirJs>();
        tir.RougeMaterial = new Material();
        tir.BleuMaterial = new Material();
        tir.BatonCouleurMaterial = new Material();

        GameObject cube = Boite("Bleu", new Vector3(0, 1, 6), 1, false);
        cube.AddComponent<Rigidbody>();
        cube.AddComponent<Renderer>().material = tir.BleuMaterial;

        GameObject manager = new GameObject("Manager");
        manager.tag = "Manager";
        manager.AddComponent<EntitesManagerClean>();

        // The creature prefab is inactive; the generator behind the player clones it.
        GameObject prefab = Boite("Entites", new Vector3(0, 0, 0), 1, false);
        prefab.AddComponent<Rigidbody>();
        prefab.SetActive(false);
        GameObject generateur = new GameObject("GenerateurEntite");
        generateur.transform.position = new Vector3(-1, 0, -20);
        GenerateurEntite scriptGenerateur = generateur.AddComponent<GenerateurEntite>();
        scriptGenerateur.prefab = prefab.transform;
        scriptGenerateur.NombreDEntite = 7;

        // The bowl is where the gun holds the cube; filled, it opens the exit door.
        GameObject porte = new GameObject("Porte");
        porte.AddComponent<Animation>().AddClip("OuverturePorte", 2);
        ScriptBol bol = Boite("Untagged", new Vector3(0, 1, 3), 3, true).AddComponent<ScriptBol>();
        bol.NombreNecessaire = 8;
        bol.aAnimer = new[] { porte };

        for (int seconde = 1; seconde <= 20; seconde++)
        {
            Engine.Run(0.5f);
            if (seconde == 1)
            {
                Engine.Press("Grab");
            }
            Engine.Run(0.5f);
            GameObject[] entites = GameObject.FindGameObjectsWithTag("Entites");
            float loin = 0;
            foreach (GameObject entite in entites)
            {
                loin = Math.Max(loin, Vector3.Distance(entite.transform.position, bol.transform.position));
            }
            Vector3 p = cube.transform.position;
            Console.WriteLine("{0,2} s  entites en jeu: {1} (la plus loin a {2:0.0} du bol)  cube: ({3:0.00}, {4:0.00}, {5:0.00})  porte: {6}",
                seconde, entites.Length, loin, p.x, p.y, p.z, porte.animation.isPlaying ? "s'ouvre" : "immobile");
        }
    }

    /// <summary>An object of the scene with a box collider, as the tests place them too.</summary>
    public static GameObject Boite(string tag, Vector3 position, float taille, bool trigger)
    {
        GameObject boite = new GameObject(tag);
        boite.tag = tag;
        boite.transform.position = position;
        boite.transform.localScale = new Vector3(taille, taille, taille);
        boite.AddComponent<Collider>().isTrigger = trigger;
        return boite;
    }
}

/*
 * Checks level triggers. Each test places a trigger with Objet, puts the player, cubes and
 * entities inside or outside it, and steps Engine by frames or seconds. It then checks tags,
 * materials, velocities, drawn textures, animation speed and time, destroyed objects and the
 * loaded level name. Timed effects are bracketed by two runs, one just before and one just after
 * the expected moment. A clip playing at speed -1 marks a door closing.
 */
using UnityEngine;
using Xunit;

public class TestsNiveau : Scene
{
    [Fact]
    public void ChampDeForceColoreLeCubeEtLEcran()
    {
        ChampDeForce champ = Objet("Untagged", new Vector3(0, 0, 0), 4, true).AddComponent<ChampDeForce>();
        champ.BleuMaterial = new Material();
        champ.BatonCouleurMaterial = new Material();
        champ.BatonBleu = new Color(0, 0, 1, 1);
        champ.ChampForceBleu = new Texture2D();
        GameObject cube = Corps("Rouge", new Vector3(0, 0, 0));
        GameObject joueur = Objet("Player", new Vector3(0, 0, 1));

        Engine.Run(0.1f);
        // A red cube inside the field turns blue and gets BleuMaterial, and the staff takes
        // BatonBleu.
        Assert.Equal("Bleu", cube.tag);
        Assert.Same(champ.BleuMaterial, cube.renderer.material);
        Assert.Equal(champ.BatonBleu, champ.BatonCouleurMaterial.color);
        var dessin = Assert.Single(Engine.Drawn);
        Assert.Same(champ.ChampForceBleu, dessin.texture);
        // While the player is inside, the field's texture is drawn over the whole screen.
        Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), dessin.rect);

        joueur.transform.position = new Vector3(0, 0, 10);
        Engine.Frame();
        // With the player 10 units away, nothing is drawn.
        Assert.Empty(Engine.Drawn);

        champ.ChampForceBleu = null;
        joueur.transform.position = new Vector3(0, 0, 1);
        Engine.Frame();
        // A null texture skips the overlay even with the player inside.
        Assert.Empty(Engine.Drawn);
    }

    [Fact]
    public void BumperLanceLeCubeSeulement()
    {
        GameObject bumper = Objet("Untagged", new Vector3(0, 0, 0), 2, true);
        // A 90° yaw points the bumper's forward along +x, the direction of the launch velocity
        // checked below.
        bumper.transform.rotation = Quaternion.Euler(0, 90, 0);
        bumper.AddComponent<AudioSource>();
        bumper.AddComponent<Bumper>();
        GameObject entite = Corps("Entites", new Vector3(0, 0, 0));
        Objet("Player", new Vector3(0, 0, 0));

        Engine.Frame();
        // An entity and the player inside the bumper get no velocity, and no sound plays.
        Egal(new Vector3(0, 0, 0), entite.rigidbody.velocity);
        Assert.False(bumper.audio.isPlaying);

        GameObject cube = Corps("Rouge", new Vector3(0, 0, 0));
        Engine.Frame();
        // Only a cube is launched, at 20 units/s, and the bumper's audio plays.
        Egal(new Vector3(20, 0, 0), cube.rigidbody.velocity);
        Assert.True(bumper.audio.isPlaying);
    }

    [Fact]
    public void ScriptBolAttireLesEntitesEtOuvre()
    {
        EntitesManagerClean manager = Manager();
        GameObject porte = Anime("OuverturePorte", 2);
        GameObject bol = Objet("Untagged", new Vector3(0, 0, 10), 3, true);
        ScriptBol script = bol.AddComponent<ScriptBol>();
        script.NombreNecessaire = 2;
        script.aAnimer = new[] { porte };
        GameObject cube = Corps("Bleu", new Vector3(0, 0, 10));
        Corps("Entites", new Vector3(0, 0, 0));
        Corps("Entites", new Vector3(1, 0, 0));

        manager.UpdateEntiteList();
        Engine.Frame();
        // A cube in the bowl turns on the manager's bowl mode with this bowl as target, before
        // enough entities have arrived.
        Assert.True(manager.DansVase);
        Assert.Same(bol, manager.HautBol);
        Assert.False(script.Activated);

        // Within 3 s both entities are pulled in, meeting NombreNecessaire = 2, so the bowl
        // activates and plays its door.
        Engine.Run(3);
        Assert.True(script.Activated);
        Assert.True(porte.animation.isPlaying);

        cube.transform.position = new Vector3(0, 0, 30);
        Engine.Frame();
        // Taking the cube out of the bowl ends bowl mode.
        Assert.False(manager.DansVase);
    }

    [Fact]
    public void UnBolActiveNAttirePlus()
    {
        EntitesManagerClean manager = Manager();
        ScriptBol script = Objet("Untagged", new Vector3(0, 0, 10), 3, true).AddComponent<ScriptBol>();
        // With zero needed, the bowl is activated on the first frame.
        script.NombreNecessaire = 0;
        script.aAnimer = new GameObject[0];
        Engine.Frame();
        Assert.True(script.Activated);

        GameObject cube = Corps("Bleu", new Vector3(0, 0, 10));
        Engine.Frame();
        // A cube in an already active bowl does not start bowl mode.
        Assert.False(manager.DansVase);

        // A creature entering the active bowl leaves the pull toward another bowl holding the cube.
        ScriptBol autre = Objet("Untagged", new Vector3(0, 0, 30), 3, true).AddComponent<ScriptBol>();
        autre.NombreNecessaire = 5;
        // The cube is first moved out to z = 20 and then into the other bowl, one frame apart.
        cube.transform.position = new Vector3(0, 0, 20);
        Engine.Frame();
        cube.transform.position = new Vector3(0, 0, 30);
        Engine.Frame();
        Assert.True(manager.DansVase);
        Corps("Entites", new Vector3(0, 0, 10));
        Engine.Frame();
        Assert.True(manager.DansVase);
        Assert.Same(autre.gameObject, manager.HautBol);
    }

    [Fact]
    public void ScriptBol1GRetireLeMurAmovible()
    {
        EntitesManagerClean manager = Manager();
        GameObject mur = Anime("MurAmovible", 2);
        GameObject trigger = new GameObject("TriggerMurAmovible");
        trigger.tag = "Finish";
        ScriptBol1G script = Objet("Untagged", new Vector3(0, 0, 0), 3, true).AddComponent<ScriptBol1G>();
        script.NombreNecessaire = 1;
        script.aAnimer = new GameObject[0];
        script.TriggerMurAmovible = trigger;
        script.MurAmovible = mur;
        Corps("Entites", new Vector3(0, 0, 0));

        Engine.Frame();
        // One entity meets NombreNecessaire = 1, and the Finish object can no longer be found by
        // tag.
        Assert.True(GameObject.FindWithTag("Finish") == null);

        // Another bowl holds the cube: a creature entering this full one leaves that pull.
        manager.DansVase = true;
        manager.HautBol = trigger;
        Corps("Entites", new Vector3(0, 0, 0));
        Engine.Frame();
        Assert.True(manager.DansVase);

        // The movable wall still exists 2.9 s later and is destroyed by 3.1 s.
        Engine.Run(2.9f);
        Assert.True(mur != null);
        Engine.Run(0.2f);
        Assert.True(mur == null);
    }

    [Fact]
    public void TriggerMurAmovibleFermeEtRouvre()
    {
        GameObject mur = Anime("MurAmovible", 2);
        AnimationState clip = mur.animation["MurAmovible"];
        Objet("Untagged", new Vector3(0, 0, 0), 4, true).AddComponent<TriggerMurAmovible>().MurAmovible = mur;
        GameObject joueur = Objet("Player", new Vector3(0, 0, 0));

        Engine.Frame();
        Assert.False(mur.animation.isPlaying);

        joueur.transform.position = new Vector3(0, 0, 10);
        Engine.Frame();
        Assert.True(mur.animation.isPlaying);
        // The player leaving starts the clip backwards from its end. One 0.02 s frame has run, so
        // the time reads 1.98.
        Assert.Equal(-1, clip.speed);
        Assert.Equal(1.98f, clip.time, 3);

        Engine.Run(2.1f);
        joueur.transform.position = new Vector3(0, 0, 0);
        Engine.Frame();
        Assert.True(mur.animation.isPlaying);
        Assert.Equal(1, clip.speed);
        // Coming back plays the clip forwards from the start, one frame in at 0.02.
        Assert.Equal(0.02f, clip.time, 3);
    }

    [Fact]
    public void EntreNiveauOuvrePuisFermeDerriereLeGroupe()
    {
        GameObject porte = Anime("OuverturePorte", 2);
        AnimationState clip = porte.animation["OuverturePorte"];
        GameObject bloc = Objet("Untagged", new Vector3(0, 0, 50), 1, true);
        GameObject salle = new GameObject("Salle");
        EntreNiveau entree = Objet("Untagged", new Vector3(0, 0, 0), 4, true).AddComponent<EntreNiveau>();
        entree.Porte = porte;
        entree.NbrVoulu = 2;
        entree.SallePrecedente = new[] { salle };
        entree.BlocFixeBloquantPorte = bloc;

        // The door opens on its own between 4.9 and 5.1 s, playing forwards.
        Engine.Run(4.9f);
        Assert.False(porte.animation.isPlaying);
        Engine.Run(0.2f);
        Assert.True(porte.animation.isPlaying);
        Assert.Equal(1, clip.speed);

        Engine.Run(2);
        Objet("Player", new Vector3(0, 0, 0));
        Corps("Bleu", new Vector3(0, 0, 0));
        Corps("Entites", new Vector3(0, 0, 0));
        Corps("Entites", new Vector3(0, 0, 0));
        // With the player, the cube and the two wanted entities inside, the block becomes solid.
        // The door closes, running backwards from 1.98.
        Engine.Run(0.04f);
        Assert.False(bloc.collider.isTrigger);
        Assert.True(porte.animation.isPlaying);
        Assert.Equal(-1, clip.speed);
        Assert.Equal(1.98f, clip.time, 3);

        Engine.Run(4.9f);
        // The previous room is destroyed between 4.9 and 5.1 s after the door closes.
        Assert.True(salle != null);
        Engine.Run(0.2f);
        Assert.True(salle == null);
    }

    [Fact]
    public void FermeturePorteAttendJoueurCubeEtEntitesEnsemble()
    {
        GameObject porte = Anime("OuverturePorte", 2);
        GameObject bloc = Objet("Untagged", new Vector3(0, 0, 50), 1, true);
        FermeturePorte fermeture = Objet("Untagged", new Vector3(0, 0, 0), 4, true).AddComponent<FermeturePorte>();
        fermeture.Porte = porte;
        fermeture.NbrVoulu = 1;
        fermeture.BlocFixeBloquantPorte = bloc;
        GameObject joueur = Objet("Player", new Vector3(0, 0, 0));
        Corps("Entites", new Vector3(0, 0, 0));

        Engine.Run(6);
        // After 6 s the player steps out. The cube and entity inside are not enough without the
        // player, so the door stays open and the block remains a trigger.
        joueur.transform.position = new Vector3(0, 0, 10);
        GameObject cube = Corps("Bleu", new Vector3(0, 0, 0));
        Engine.Run(0.1f);
        Assert.False(porte.animation.isPlaying);
        Assert.True(bloc.collider.isTrigger);

        joueur.transform.position = new Vector3(0, 0, 0);
        Engine.Run(0.1f);
        // With the player back, all three are present: the door closes and the block stops being a
        // trigger.
        Assert.True(porte.animation.isPlaying);
        Assert.False(bloc.collider.isTrigger);
    }

    [Fact]
    public void FinNiveauFermeFonduPuisNiveauSuivant()
    {
        GameObject porte = Anime("OuverturePorte", 2);
        GameObject joueur = Joueur();
        FinNiveau fin = Objet("Untagged", new Vector3(0, 0, 0), 4, true).AddComponent<FinNiveau>();
        fin.Porte = porte;
        fin.NbrVoulu = 1;
        fin.camPlayer = joueur;
        Corps("Bleu", new Vector3(0, 0, 0));
        Corps("Entites", new Vector3(0, 0, 0));

        Engine.Run(0.1f);
        Assert.True(porte.animation.isPlaying);
        Assert.Equal(-1, porte.animation["OuverturePorte"].speed);
        // The door closes while the crosshair is still the texture drawn.
        Assert.Same(joueur.GetComponent<GuiViseur>().Viseur, Assert.Single(Engine.Drawn).texture);

        Engine.Run(5.1f);
        // About 5 s later the fade texture is drawn instead. The level name changes to Chapitre 1
        // only after a further second.
        Assert.Same(joueur.GetComponent<GuiViseur>().FonduNoir, Assert.Single(Engine.Drawn).texture);
        Assert.Equal("", Application.loadedLevelName);

        Engine.Run(1);
        Assert.Equal("Chapitre 1", Application.loadedLevelName);
    }

    [Fact]
    public void FinJeuFigeLeCubeFermeLesMursEtFondu()
    {
        GameObject plan = new GameObject("Plan");
        plan.AddComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
        GameObject plan2 = new GameObject("Plan2");
        plan2.AddComponent<Renderer>();
        FinJeu fin = Objet("Untagged", new Vector3(-68, -5, 20), 4, true).AddComponent<FinJeu>();
        fin.Wall1 = new GameObject("Mur1").transform;
        fin.Wall2 = new GameObject("Mur2").transform;
        fin._endPlane = plan;
        fin._endPlane2 = plan2;
        fin.BleuMaterial = new Material();
        fin.BatonCouleurMaterial = new Material();
        GameObject cube = Corps("Rouge", new Vector3(-67, -5, 20));

        Engine.Run(1);
        // The red cube one unit away is snapped onto the trigger's position, made kinematic and
        // tagged Bleu.
        Egal(new Vector3(-68, -5, 20), cube.transform.position);
        Assert.True(cube.rigidbody.isKinematic);
        Assert.Equal("Bleu", cube.tag);
        // Both walls start at the origin and move 0.2 units apart along x in the first second.
        Egal(new Vector3(0.2f, 0, 0), fin.Wall1.position);
        Egal(new Vector3(-0.2f, 0, 0), fin.Wall2.position);
        // The end plane's alpha rises from 0 to 0.05 in that second, and the second plane copies
        // its colour.
        Assert.Equal(0.05f, plan.renderer.material.color.a, 3);
        Assert.Equal(plan.renderer.material.color, plan2.renderer.material.color);

        // Credits is loaded between 19.9 and 20.4 s after the start.
        Engine.Run(18.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.5f);
        Assert.Equal("Credits", Application.loadedLevelName);
    }

    [Fact]
    public void TriggerChoixRamiFigeLeCubePuisOuvreLaSuite()
    {
        GameObject porte = Anime("Porte", 2);
        GameObject dieuCube = Corps("Bleu", new Vector3(0, 0, 60));
        dieuCube.SetActive(false);
        GameObject generateur = new GameObject("Generateur");
        generateur.tag = "Respawn";
        generateur.SetActive(false);
        TriggerChoixRami choix = Objet("Untagged", new Vector3(0, 0, 0), 4, true).AddComponent<TriggerChoixRami>();
        choix.Porte = porte;
        choix.Generateurs = new[] { generateur };
        choix.DieuCube = dieuCube;
        choix.Left = true;
        GameObject cube = Corps("Rouge", new Vector3(0, 0, 0));
        GameObject entite = Corps("Entites", new Vector3(0, 0, 30));

        Engine.Frame();
        // On the first frame the red cube is moved to a fixed spot and made kinematic.
        Egal(new Vector3(5.4f, 12.23f, 37.7f), cube.transform.position);
        Assert.True(cube.rigidbody.isKinematic);

        // The cube and the entity survive 9.9 s and are destroyed by 10.1 s, and the door starts
        // playing.
        Engine.Run(9.9f);
        Assert.True(entite != null && cube != null);
        Assert.False(porte.animation.isPlaying);

        Engine.Run(0.2f);
        Assert.True(entite == null && cube == null);
        Assert.True(porte.animation.isPlaying);
        // FindWithTag sees only active objects, so DieuCube and the generator were both activated.
        Assert.Same(dieuCube, GameObject.FindWithTag("Bleu"));
        Assert.True(GameObject.FindWithTag("Respawn") != null);
    }

    [Fact]
    public void MinuteurJoueUneFoisApresTempsVoulu()
    {
        GameObject porte = Anime("Porte", 1);
        Minuteur minuteur = new GameObject("Minuteur").AddComponent<Minuteur>();
        minuteur.TempsVoulu = 2;
        minuteur.Aanimer = new[] { porte };

        Engine.Run(1.9f);
        // The clip starts between 1.9 and 2.1 s, and by 3.6 s it has stopped without starting
        // again.
        Assert.False(porte.animation.isPlaying);
        Engine.Run(0.2f);
        Assert.True(porte.animation.isPlaying);
        Engine.Run(1.5f);
        Assert.False(porte.animation.isPlaying);
    }
}

/*
 * Checks the set around the gymnast through the host: the chosen character spawned in the floor
 * event with its sound and scale, the judges' heads and coloured cups, the camera's return behind
 * a turning gymnast, and the menu doll knocked over by a click. Each test starts with Jeu.Demarrer
 * and ends by asserting that Host.errors stayed empty.
 */
using UnityEngine;
using Xunit;

// The scene dressing: the spawns, judges and camera in the floor challenge, the ragdoll in the menu.
public class DecorTests
{
    [Fact]
    public void Le_personnage_choisi_et_la_salle_apparaissent()
    {
        Jeu.Demarrer();
        // Choice 1 must give the clone of mob[1], which the next check proves through the shared
        // clips.
        GameObject.Find("menu").GetComponent<changescene>().choiperso(1);
        Jeu.Choisir("sol");
        GameObject g = GameObject.FindWithTag("gym");
        GameObject[] mob = GameObject.Find("spawn").GetComponent<spawn>().mob;
        // Each prefab has its own clips, which its clone shares.
        Assert.Same(mob[1].GetComponent<marche>().pas, g.GetComponent<marche>().pas);
        Assert.Equal(-5, g.transform.position.z, 3);
        Assert.NotNull(GameObject.Find("model").GetComponent<AudioSource>());
        Assert.Equal(new Vector3(2, 2, 2), GameObject.Find("model").transform.localScale);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Les_juges_suivent_le_gymnaste_des_yeux_avec_une_coupe_coloree()
    {
        Jeu.Demarrer();
        Jeu.Choisir("sol");
        // Once goaction is on, a touch held for 1 s must carry the gymnast past z = -4 from the -5
        // start.
        Jeu.Attendre(() => timer.goaction, 5);
        Jeu.Toucher();
        Jeu.Secondes(1);
        Jeu.Lacher();
        GameObject g = GameObject.FindWithTag("gym");
        Assert.True(g.transform.position.z > -4);
        jugetete tete = GameObject.Find("juge(Clone)").GetComponentInChildren<jugetete>();
        Assert.Equal(Vector3.up, tete.rotationtete);
        // The judge's head must face the gymnast within 1°, and exactly one cup of quelcoupe must
        // be shown, with a material from its mater list.
        Assert.True(Vector3.Angle(tete.transform.forward, g.transform.position - tete.transform.position) < 1);
        coupejuge c = tete.GetComponentInParent<coupejuge>();
        Assert.Single(c.quelcoupe, h => h.GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.True(c.Coupe.GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.Contains(c.Coupe.GetComponent<Renderer>().material, c.Coupe.GetComponent<couleurcoupejuge>().mater);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void La_camera_revient_derriere_le_gymnaste_qui_tourne()
    {
        Jeu.Demarrer();
        Jeu.Choisir("sol");
        Jeu.Attendre(() => timer.goaction, 5);
        GameObject g = GameObject.FindWithTag("gym");
        Transform cam = GameObject.Find("Main Camera").transform;
        sol s = g.GetComponent<sol>();
        s.tourner(true);
        Jeu.Secondes(0.9f);
        s.tourner(false);
        // The target point lies 10 behind and 5 above the gymnast. After 0.9 s of turning the
        // camera is over 2 away from it, and 3 s later it must be within 0.05 and aim at the
        // gymnast within 1°.
        Vector3 derriere = g.transform.position - g.transform.forward * 10 + Vector3.up * 5;
        Assert.True(Vector3.Distance(cam.position, derriere) > 2);
        Jeu.Secondes(3);
        derriere = g.transform.position - g.transform.forward * 10 + Vector3.up * 5;
        Assert.True(Vector3.Distance(cam.position, derriere) < 0.05f);
        Assert.True(Vector3.Angle(cam.forward, g.transform.position - cam.position) < 1);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Un_clic_renverse_la_poupee_du_menu_sans_animation_pendant_5_s()
    {
        Jeu.Demarrer();
        GameObject p = GameObject.Find("poupee");
        ragdoll r = p.GetComponent<ragdoll>();
        // The click throws the doll toward -x and stops its animator. The animator is still off at
        // 4.9 s and back on at 5.0 s.
        Host.Click(p);
        Assert.True(p.GetComponent<Rigidbody>().velocity.x < 0);
        Assert.False(r.anim.enabled);
        Jeu.Secondes(4.9f);
        Assert.False(r.anim.enabled);
        Jeu.Secondes(0.1f);
        Assert.True(r.anim.enabled);
        Assert.Empty(Host.errors);
    }
}

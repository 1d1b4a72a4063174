// Scene dressing: the judges and the camera in the play scenes, the ragdoll in the menu.
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Utility;

public static class Decor
{
    // A judge prefab: a head that turns to the gymnast, three hairs on it (hidden until coupejuge
    // shows one), each given its colour by couleurcoupejuge.
    static GameObject Juge()
    {
        return Host.Prefab(() =>
        {
            GameObject j = Jeu.Objet("juge");
            Jeu.Objet("corps", j.transform).AddComponent<SkinnedMeshRenderer>();
            GameObject tete = Jeu.Objet("tete", j.transform);
            tete.transform.localPosition = new Vector3(0, 1.6f, 0);
            tete.AddComponent<jugetete>();
            Material[] couleurs = { new Material("brun"), new Material("blond"), new Material("roux") };
            GameObject[] coupes = new GameObject[3];
            for (int i = 0; i < coupes.Length; i++)
            {
                coupes[i] = Jeu.Objet("coupe" + i, tete.transform);
                coupes[i].AddComponent<SkinnedMeshRenderer>().enabled = false;
                coupes[i].AddComponent<couleurcoupejuge>().mater = couleurs;
            }
            j.AddComponent<coupejuge>().quelcoupe = coupes;
            return j;
        });
    }

    // Three judges past the far edge of the mat, facing it; the camera behind the spawn spot.
    public static void Salle()
    {
        GameObject juge = Juge();
        for (int i = 0; i < 3; i++)
        {
            GameObject place = Jeu.Objet("spawnjuge" + i);
            place.transform.position = new Vector3(4 * i - 4, 0, 13);
            place.transform.rotation = Quaternion.Euler(0, 180, 0);
            Jeu.Script<spawnjuge>(place, s => { s.mob = new[] { juge }; s.arf = Vector3.up; });
        }
        GameObject camera = Jeu.Objet("Main Camera");
        camera.transform.position = new Vector3(0, 5, -15);
        // The damping the scene sets (the fields are private); at 0 the camera would never turn or rise.
        Jeu.Script<SmoothFollow>(camera, s => { Regler(s, "rotationDamping", 3f); Regler(s, "heightDamping", 2f); });
    }

    static void Regler(object o, string champ, object valeur)
    {
        o.GetType().GetField(champ, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, valeur);
    }

    // A character beside the preview that a click knocks over; the engine's part holds it on the floor.
    public static void Menu()
    {
        GameObject poupee = Jeu.Objet("poupee");
        poupee.transform.position = new Vector3(-6, 18.6f, -43.4f);
        Rigidbody rb = poupee.AddComponent<Rigidbody>();
        poupee.AddComponent<CapsuleCollider>();
        Animator anim = poupee.AddComponent<Animator>();
        Jeu.Script<ragdoll>(poupee, r => r.anim = anim);
        Jeu.moteur.Add(() =>
        {
            if (!poupee || poupee.transform.position.y >= 18.6f) return;
            Vector3 p = poupee.transform.position;
            poupee.transform.position = new Vector3(p.x, 18.6f, p.z);
            rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
        });
    }
}

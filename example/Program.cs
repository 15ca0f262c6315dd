/*
 * Builds a small scene in code, then drives it from standard input until the input ends. Prefab
 * takes each finished asset object out of the scene, so it is only copied by the spawner and never
 * listed. What stays live is the camera, the spawner, its pointOfDeletion marker, and one crate,
 * ragdoll and cart. Each known command sets the spawner's three ids, clicks a screen pixel for one
 * frame, or runs frames. It is then echoed, followed by every active object's position and, where
 * it has a Rigidbody, its velocity.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part for the sandbox scene: builds it in code (there are no scene files), then
/// reads commands, one a line, and prints the objects of the scene after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// Every body gets a Rigidbody, so the listing shows its velocity, and a Collider, so it can be
    /// hit by raycasts and overlap tests.
    /// </summary>
    static GameObject Body(string name, Vector3 position, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        go.AddComponent<Rigidbody>();
        go.AddComponent<Collider>();
        return go;
    }

    static GameObject Crate(Vector3 position)
    {
        GameObject crate = Body("crate", position);
        crate.AddComponent<MeshRenderer>();
        crate.AddComponent<AudioSource>();
        var damage = crate.AddComponent<obj_damageble>();
        damage.texStudies = new[] { new Material("crate"), new Material("crate scratched"), new Material("crate broken") };
        damage.sound_hit = new[] { new AudioClip("hit") };
        damage.sound_study2 = new[] { new AudioClip("break") };
        // Each Crate call makes its own debris asset, because Prefab takes the new object out of
        // the scene straight away.
        damage.ps_explosion = Prefab(new GameObject("debris"));
        return crate;
    }

    static GameObject Ragdoll(Vector3 position)
    {
        var ragdoll = new GameObject("ragdoll");
        ragdoll.transform.position = position;
        // SetParent keeps the world position, and the parent sits at the same point, so the body's
        // local position is zero.
        Body("body", position, "dude").transform.SetParent(ragdoll.transform);
        return ragdoll;
    }

    static GameObject Cart(Vector3 position)
    {
        GameObject cart = Body("cart", position, "Obj_cart");
        cart.AddComponent<AudioSource>();
        cart.AddComponent<Sound_cartPush>().cartPush = new AudioClip("cart");
        return cart;
    }

    /// <summary>
    /// Taking the object out of the scene stops its frames and hides it from the listing;
    /// Instantiate later puts copies back in.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        Engine.Prefab(go);
        return go;
    }

    /// <summary>
    /// The camera at (0, 1, -10) facing +z, the spawner with one prefab a list, and a crate at the
    /// centre of the screen, a ragdoll to its left and a cart to its right.
    /// </summary>
    public static itemSpawner_v2 BuildScene()
    {
        var cam = new GameObject("camera") { tag = "MainCamera" };
        cam.transform.position = new Vector3(0, 1, -10);
        cam.AddComponent<Camera>();

        var effect = new GameObject("explosion");
        effect.AddComponent<AudioSource>();
        effect.AddComponent<Sound_explosion_play>().boomSounds = new[] { new AudioClip("boom") };
        GameObject bomb = Body("bomb", new Vector3());
        var explode = bomb.AddComponent<Explode_simple>();
        explode.ExplosionEffect = Prefab(effect);
        // When the spawner copies the bomb, Instantiate moves this listener onto the copy's own
        // Explode_simple rather than the asset's.
        bomb.AddComponent<rocket_fly>().OnExplosion.AddListener(explode.Explode);

        var structure = new GameObject("wall");
        structure.AddComponent<Collider>();

        var spawnerObject = new GameObject("spawner");
        spawnerObject.AddComponent<AudioSource>();
        var spawner = spawnerObject.AddComponent<itemSpawner_v2>();
        spawner.Vhelper = spawnerObject.AddComponent<VectorHelper01>();
        spawner.swing = new[] { new AudioClip("swing") };
        spawner.itToSpawn_props = new[] { Prefab(Crate(new Vector3())) };
        spawner.itToSpawn_bombs = new[] { Prefab(bomb) };
        spawner.itToSpawn_ragdolls = new[] { Prefab(Ragdoll(new Vector3())) };
        spawner.itToSpawn_special = new[] { Prefab(Cart(new Vector3())) };
        spawner.itToSpawn_structures = new[] { Prefab(structure) };
        // The marker is not made a prefab, so it stays live and appears in every listing at (0, 1,
        // 0).
        spawner.pointOfDeletion = new GameObject("pointOfDeletion");
        spawner.pointOfDeletion.transform.position = new Vector3(0, 1, 0);

        // The crate lies on the camera's axis, so pixel (400, 300) of the 800 x 600 screen aims
        // straight at it.
        Crate(new Vector3(0, 1, 0));
        Ragdoll(new Vector3(-3, 1, 0));
        Cart(new Vector3(3, 1, 0));
        return spawner;
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same on any machine; text that is not a number
    /// throws and ends the program.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    public static void Main()
    {
        itemSpawner_v2 spawner = BuildScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so blank lines and repeated spaces are skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            switch (words[0])
            {
                case "action":
                    // All three numbers are required; a missing word throws an index exception.
                    spawner.Apply_ActionID(int.Parse(words[1]));
                    spawner.Apply_ActionID2(int.Parse(words[2]));
                    spawner.Apply_ObjectID(int.Parse(words[3]));
                    break;
                case "click":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    // The press lasts until the end of this frame, so the button reads as pressed
                    // for exactly one frame.
                    Input.PressButton("Fire1");
                    Engine.Frame(0.02f);
                    break;
                case "wait":
                    // Seconds are rounded to whole 0.02 s frames, so "wait 1" runs 50 frames and
                    // "wait 0.001" runs none.
                    for (int i = 0; i < Math.Round(Number(words[1]) / 0.02f); i++) Engine.Frame(0.02f);
                    break;
                default:
                    // The continue skips both the echo and the listing.
                    Console.WriteLine("unknown command: " + line);
                    continue;
            }
            Console.WriteLine("> " + line);
            // Objects are listed in the scene's order, which is the order they were created or
            // copied.
            foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
            {
                Rigidbody rb = go.GetComponent<Rigidbody>();
                Console.WriteLine("  " + go.name + " " + go.transform.position + (rb != null ? " velocity " + rb.velocity : ""));
            }
        }
    }
}

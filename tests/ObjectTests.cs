/*
 * Checks physics, damage and sound components by building bodies and prefabs by hand, sending
 * collision and trigger messages with SendMessage, and reading back velocities, materials,
 * positions and console output. Spawned prefab copies are found by their "name(Clone)" names.
 * Sound checks depend on the static sound setting, so a test that turns it off turns it back on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ObjectTests
{
    static Rigidbody Body(string name, Vector3 position)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        go.AddComponent<Collider>();
        return go.AddComponent<Rigidbody>();
    }

    /// <summary>
    /// Copies made from a registered prefab carry the (Clone) suffix that the Find calls look for.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var go = new GameObject(name);
        Engine.Prefab(go);
        return go;
    }

    /// <summary>
    /// Tests treat the second Collision argument as impact speed along x and the third as the
    /// contact point (1, 2, 3).
    /// </summary>
    static void Hit(Component target, float speed) =>
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("other"), new Vector3(speed, 0, 0), new Vector3(1, 2, 3)));

    [Fact]
    public void Explosion_PushesBodiesInRangeAndPlaysItsSound()
    {
        Scene.New();
        var effect = new GameObject("effect");
        effect.AddComponent<AudioSource>();
        effect.AddComponent<Sound_explosion_play>().boomSounds = new[] { new AudioClip("boom") };
        Engine.Prefab(effect);
        var bomb = Scene.Add<Explode_simple>("bomb");
        bomb.ExplosionEffect = effect;
        Rigidbody crate = Body("crate", new Vector3(2, 0, 0)), dude = Body("dude", new Vector3(0, 2, 0)), far = Body("far", new Vector3(10, 0, 0));
        dude.gameObject.tag = "dude";
        // Level 3 applies to this explosion only; level 2 is restored right after.
        staticSettingsHolder.Explosion_power = 3;
        bomb.Explode();
        staticSettingsHolder.Explosion_power = 2;

        // The crate, 2 units away on x, expects 700 × 1.5 × 0.6 × 0.02 = 12.6 along x; the body
        // tagged dude, 2 units up, an extra 3.5 factor, 44.1 along y; the body 10 units away
        // nothing. The 1.5 matches the explosion value MenuTests expects for level 3.
        Scene.Near(new Vector3(700 * 1.5f * 0.6f * 0.02f, 0, 0), crate.velocity);
        Scene.Near(new Vector3(0, 700 * 3.5f * 1.5f * 0.6f * 0.02f, 0), dude.velocity);
        Scene.Near(new Vector3(), far.velocity);
        // The bomb is gone, its effect copy sits at the origin, and the boom sound is logged on
        // the next frame.
        Assert.Null(Scene.Find("bomb"));
        Scene.Near(new Vector3(), Scene.Find("effect(Clone)").transform.position);
        Assert.Contains("sound boom", Scene.Output(() => Engine.Frame(0.02f)));
    }

    [Fact]
    public void Rocket_FliesForwardAndExplodesOnOtherTags()
    {
        Scene.New();
        var rocket = Scene.Add<rocket_fly>("rocket");
        rocket.gameObject.tag = "rocket";
        rocket.rocketSpeed = 2;
        // A 90° turn about up faces +x, so speed 2 for 0.5 s reaches (1, 0, 0).
        rocket.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        int explosions = 0;
        rocket.OnExplosion.AddListener(() => explosions++);
        Engine.Frame(0.5f);
        Scene.Near(new Vector3(1, 0, 0), rocket.transform.position);

        var own = Scene.Add<Collider>("launcher");
        own.gameObject.tag = "rocket";
        // A trigger from an object with the same rocket tag is ignored; the untagged wall gives
        // one explosion.
        rocket.gameObject.SendMessage("OnTriggerEnter", own);
        Assert.Equal(0, explosions);
        rocket.gameObject.SendMessage("OnTriggerEnter", Scene.Add<Collider>("wall"));
        Assert.Equal(1, explosions);
    }

    /// <summary>
    /// Builds a crate with three material stages, hit and break sounds, a debris prefab and one
    /// object to hide and one to show on break; callers may pass their own pair.
    /// </summary>
    static obj_damageble Damageable(GameObject off = null, GameObject on = null)
    {
        var damage = Scene.Add<obj_damageble>("crate");
        damage.gameObject.AddComponent<MeshRenderer>();
        damage.gameObject.AddComponent<AudioSource>();
        damage.texStudies = new[] { new Material("whole"), new Material("scratched"), new Material("broken") };
        damage.sound_hit = new[] { new AudioClip("hit") };
        damage.sound_study2 = new[] { new AudioClip("break") };
        damage.ps_explosion = Prefab("debris");
        (damage.deactOnBreak, damage.deactList, damage.actOnBreak, damage.actList) = (true, new[] { off ?? new GameObject("a") }, true, new[] { on ?? new GameObject("b") });
        return damage;
    }

    [Fact]
    public void Damage_BreaksInStages()
    {
        Scene.New();
        GameObject whole = new GameObject("whole"), broken = new GameObject("broken");
        broken.SetActive(false);
        obj_damageble hard = Damageable(whole, broken);
        Engine.Frame(0.02f);
        // Speed 16 jumps straight to broken, spawns debris and swaps the whole and broken objects.
        Hit(hard, 16);
        Assert.Equal("broken", hard.GetComponent<MeshRenderer>().material.name);
        Assert.NotNull(Scene.Find("debris(Clone)"));
        Assert.False(whole.activeSelf);
        Assert.True(broken.activeSelf);

        obj_damageble soft = Damageable();
        Engine.Frame(0.02f);
        // Speed 11 advances one stage per hit.
        Hit(soft, 11);
        Assert.Equal("scratched", soft.GetComponent<MeshRenderer>().material.name);
        Hit(soft, 11);
        Assert.Equal("broken", soft.GetComponent<MeshRenderer>().material.name);

        // A hit on an already broken crate only plays the hit sound; debris stays at two, one per
        // crate.
        string sound = Scene.Output(() => Hit(soft, 11));
        Assert.Equal("sound hit from crate", sound.Trim());
        Assert.Equal(2, Object.FindObjectsOfType<GameObject>().Count(go => go.name == "debris(Clone)"));
    }

    [Fact]
    public void ToxicWater_DestroysTheWholeObjectWithEffectAndSound()
    {
        Scene.New();
        var water = Scene.Add<ent_water_toxic>("water");
        water.effectPrefab = Prefab("splash");
        water.effectSound = new[] { new AudioClip("hiss") };
        var root = new GameObject("ragdoll");
        var leg = new GameObject("leg");
        leg.transform.SetParent(root.transform);
        // The hit comes from a child leg, yet the whole ragdoll goes, with splash and hiss at the
        // contact point.
        string sound = Scene.Output(() => water.gameObject.SendMessage("OnCollisionEnter", new Collision(leg, new Vector3(), new Vector3(1, 2, 3))));
        Assert.Contains("sound hiss at (1.00, 2.00, 3.00)", sound);
        Scene.Near(new Vector3(1, 2, 3), Scene.Find("splash(Clone)").transform.position);
        Assert.Null(Scene.Find("ragdoll"));
        Assert.Null(Scene.Find("leg"));
    }

    [Fact]
    public void ImpactSounds_PlayAboveTheBorderWhenSoundIsOn()
    {
        Scene.New();
        Rigidbody body = Body("falling", new Vector3());
        body.gameObject.AddComponent<AudioSource>();
        body.gameObject.AddComponent<Sound_items_hit>().audClips = new[] { new AudioClip("speed") };
        var v2 = Scene.Add<Sound_items_hit_v2>("v2");
        v2.audClips = new[] { new AudioClip("v2") };
        var one = Scene.Add<Sound_items_hit_v2_oneSound>("one");
        one.audClip = new AudioClip("one");
        v2.gameObject.AddComponent<AudioSource>();
        one.gameObject.AddComponent<AudioSource>();
        Engine.Frame(0.02f);

        // Adds change to the body's velocity, runs a frame for the speed-based sound, then hits
        // the other two at speed hit.
        string Play(float change, float hit)
        {
            body.velocity += new Vector3(change, 0, 0);
            return Scene.Output(() => { Engine.Frame(0.02f); Hit(v2, hit); Hit(one, hit); });
        }
        // A change and hit of 9 stay silent; 11 makes all three play.
        Assert.Equal("", Play(9, 9));
        string loud = Play(11, 11);
        Assert.Contains("sound speed", loud);
        Assert.Contains("sound v2", loud);
        Assert.Contains("sound one", loud);

        staticSettingsHolder.Change_SoundStatus();
        // With sound off, a change of -20 (velocity back to zero) and a hit of 20 stay silent.
        string silent = Play(-20, 20);
        staticSettingsHolder.Change_SoundStatus();
        Assert.Equal("", silent);
    }

    [Fact]
    public void SpawnSounds_PlayOnlyWhenSoundIsOn()
    {
        string Spawn()
        {
            Scene.New();
            Scene.Add<AudioSource>("item").gameObject.AddComponent<Sound_spawn_items>().audClip = new AudioClip("spawn");
            Scene.Add<AudioSource>("start").gameObject.AddComponent<startSound_player>().audClip = new AudioClip("start");
            var cart = Scene.Add<AudioSource>("cart").gameObject.AddComponent<Sound_cartPush>();
            cart.cartPush = new AudioClip("push");
            return Scene.Output(() => { Engine.Frame(0.02f); cart.Play_cartPush(); });
        }

        Assert.Equal(new[] { "sound spawn from item", "sound start from start", "sound push from cart" }, Spawn().Trim().Split('\n'));
        staticSettingsHolder.Change_SoundStatus();
        string silent = Spawn();
        staticSettingsHolder.Change_SoundStatus();
        Assert.Equal("", silent);
    }

    static T Thrower<T>(GameObject objectToThrow) where T : MonoBehaviour, new()
    {
        Engine.Prefab(objectToThrow);
        var spawner = Scene.Add<T>("spawner");
        spawner.transform.position = new Vector3(1, 0, 0);
        var target = new GameObject("target");
        // Spawner and target are 3 units apart on x; the throws expect (6, 0, 0), twice that gap.
        target.transform.position = new Vector3(4, 0, 0);
        // T is known only as a MonoBehaviour, so dynamic sets the fields both thrower types share
        // by name.
        dynamic thrower = spawner;
        thrower.objectToThrow = objectToThrow;
        thrower.pointToThrow = target.transform;
        thrower.applyForce = thrower.applyRotation = true;
        return spawner;
    }

    [Fact]
    public void Thrower_ThrowsOneCopyAndGoes()
    {
        Scene.New();
        Thrower<objectThrower>(Body("barrel", new Vector3()).gameObject);
        Engine.Frame(0.02f);
        Rigidbody barrel = Scene.Find("barrel(Clone)").GetComponent<Rigidbody>();
        Scene.Near(new Vector3(1, 0, 0), barrel.transform.position);
        Scene.Near(new Vector3(6, 0, 0), barrel.velocity);
        Scene.Near(new Vector3(0, 2, 0), barrel.angularVelocity);
        Assert.Null(Scene.Find("spawner"));

        Scene.New();
        // Delayed throw: nothing at 0.5 s, a copy by 3.1 s.
        Thrower<objectThrower>(Body("barrel", new Vector3()).gameObject).spawnAfterSeconds = true;
        Engine.Frame(0.5f);
        Assert.Null(Scene.Find("barrel(Clone)"));
        Engine.Frame(2.6f);
        Assert.NotNull(Scene.Find("barrel(Clone)"));
    }

    [Fact]
    public void RagdollThrower_ThrowsTheCopysFirstBody()
    {
        Scene.New();
        var doll = new GameObject("doll");
        Body("pelvis", new Vector3()).transform.SetParent(doll.transform);
        Thrower<objectThrower_dude>(doll);
        Engine.Frame(0.02f);
        Assert.NotNull(Scene.Find("doll(Clone)"));
        // The ragdoll root has no Rigidbody; the velocity is expected on the pelvis.
        Rigidbody pelvis = Scene.Find("pelvis").GetComponent<Rigidbody>();
        Scene.Near(new Vector3(6, 0, 0), pelvis.velocity);
        Scene.Near(new Vector3(0, 2, 0), pelvis.angularVelocity);
        Assert.Null(Scene.Find("spawner"));
    }

    [Fact]
    public void RandomYaw_StaysWithinTheAngles()
    {
        Scene.New();
        var spin = Scene.Add<obj_spawner_RandRotation>("prop");
        (spin.minAngle, spin.maxAngle) = (10, 20);
        Engine.Frame(0.02f);
        // Atan2(x, z) is yaw from +z toward +x; forward stays level and inside the angles within a
        // small tolerance.
        Vector3 forward = spin.transform.rotation * Vector3.forward;
        Assert.Equal(0, forward.y, 3);
        Assert.InRange(System.Math.Atan2(forward.x, forward.z) * 180 / System.Math.PI, 10 - 1e-3, 20 + 1e-3);
    }

    [Fact]
    public void CentreOfMass_MovesToTheMarker()
    {
        // Hides the static Body helper; the Rigidbody is added before the frame that runs the
        // setter.
        Rigidbody Body(bool set)
        {
            Scene.New();
            var setter = Scene.Add<Setter_centerOfMass>("car");
            var marker = new GameObject("marker");
            marker.transform.SetParent(setter.transform);
            marker.transform.localPosition = new Vector3(0, -0.5f, 0.2f);
            (setter.gObj_point_centerOfMass, setter.setNewCenterOfMass) = (marker, set);
            Rigidbody rb = setter.gameObject.AddComponent<Rigidbody>();
            Engine.Frame(0.02f);
            return rb;
        }

        // Enabled, the centre of mass equals the marker's local position; disabled, it stays zero.
        Scene.Near(new Vector3(0, -0.5f, 0.2f), Body(true).centerOfMass);
        Scene.Near(new Vector3(), Body(false).centerOfMass);
    }
}

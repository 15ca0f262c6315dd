/*
 * Drives the sandbox scene from Program.BuildScene through its item spawner; each click sets the
 * two action ids, moves the mouse and presses Fire1 for one frame. Tests check where prefabs land
 * or fly, how pushes scale with target and push level, what delete removes, and that sound follows
 * the static setting.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The example's sandbox scene: crate at the centre (400, 300), ragdoll body at (244, 300), cart at
// (556, 300); (10, 10) hits nothing.
public class SandboxTests
{
    static itemSpawner_v2 Sandbox()
    {
        Scene.New();
        return Program.BuildScene();
    }

    /// <summary>
    /// Ids are set before the press so the frame handling Fire1 uses them; x and y default to the
    /// crate at the centre.
    /// </summary>
    static void Click(itemSpawner_v2 spawner, int action, int second, float x = 400, float y = 300)
    {
        spawner.Apply_ActionID(action);
        spawner.Apply_ActionID2(second);
        Input.mousePosition = new Vector3(x, y, 0);
        Input.PressButton("Fire1");
        Engine.Frame(0.02f);
    }

    [Fact]
    public void Spawn_PutsTheChosenPrefabAtTheHitPoint()
    {
        foreach ((int action, int second, string name) in new[] { (0, 0, "crate"), (1, 0, "bomb"), (2, 0, "ragdoll"), (3, 0, "cart"), (5, 0, "wall") })
        {
            Click(Sandbox(), action, second);
            // Clicking the crate puts every prefab at the same hit point.
            Scene.Near(new Vector3(0, 1, -0.5f), Scene.Find(name + "(Clone)").transform.position);
        }

        itemSpawner_v2 spawner = Sandbox();
        // While a UI object is selected, the click spawns nothing.
        EventSystem.current.SetSelectedGameObject(new GameObject("button"));
        Click(spawner, 0, 0);
        EventSystem.current.SetSelectedGameObject(null);
        Assert.Null(Scene.Find("crate(Clone)"));
    }

    [Fact]
    public void ThrowBomb_FliesFromTheCameraAlongTheClick()
    {
        itemSpawner_v2 spawner = Sandbox();
        string sound = Scene.Output(() => Click(spawner, 1, 1, 556));
        Assert.Contains("sound swing", sound);
        GameObject bomb = Scene.Find("bomb(Clone)");
        // The bomb starts on the ray from the camera at (0, 1, -10) through the click at x 556,
        // faces along it and moves along it at 500.
        Vector3 start = new Vector3(0.3002f, 1, -9);
        Scene.Near(start, bomb.transform.position);
        Vector3 line = (start - new Vector3(0, 1, -10)) / (start - new Vector3(0, 1, -10)).magnitude;
        Scene.Near(line, bomb.transform.rotation * Vector3.forward);
        Scene.Near(line, bomb.GetComponent<Rigidbody>().velocity / 500);

        staticSettingsHolder.Change_SoundStatus();
        Assert.DoesNotContain("sound swing", Scene.Output(() => Click(spawner, 1, 1)));
        staticSettingsHolder.Change_SoundStatus();
    }

    [Fact]
    public void Push_ScalesByTargetAndLevel()
    {
        itemSpawner_v2 spawner = Sandbox();
        Rigidbody crate = Scene.Find("crate").GetComponent<Rigidbody>();
        // The crate gets (0, 10, 30) at the default level; one level lower adds half, (0, 5, 15),
        // for (0, 15, 45), and a click on nothing adds none.
        Click(spawner, 4, 0);
        Scene.Near(new Vector3(0, 10, 30), crate.velocity);
        staticSettingsHolder.DecreasePush();
        Click(spawner, 4, 0);
        staticSettingsHolder.IncreasePush();
        Scene.Near(new Vector3(0, 15, 45), crate.velocity);
        Click(spawner, 4, 0, 10, 10);
        Scene.Near(new Vector3(0, 15, 45), crate.velocity);

        // The ragdoll body gets six times the crate's push: 60 up, 180 across.
        Click(spawner, 4, 0, 244);
        Vector3 dude = Scene.Find("body").GetComponent<Rigidbody>().velocity;
        Assert.Equal(60, dude.y, 3);
        Assert.Equal(180, new Vector3(dude.x, 0, dude.z).magnitude, 3);

        string sound = Scene.Output(() => Click(spawner, 4, 0, 556));
        Scene.Near(new Vector3(0.1f, 0, 0), Scene.Find("cart").GetComponent<Rigidbody>().velocity);
        Assert.Contains("sound cart from cart", sound);
    }

    [Fact]
    public void Delete_RemovesTheClickedHierarchyOrEverythingNear()
    {
        itemSpawner_v2 spawner = Sandbox();
        // Second id 2 removes the whole clicked ragdoll; on empty space nothing.
        Click(spawner, 4, 2, 244);
        Assert.Null(Scene.Find("ragdoll"));
        Click(spawner, 4, 0);
        Click(spawner, 4, 2, 10, 10);
        Assert.NotNull(Scene.Find("crate"));

        spawner = Sandbox();
        spawner.RadiusOfSphere = 2;
        new GameObject("rock").AddComponent<Collider>();
        // Second id 1 with radius 2 removes crate and body; the cart and the rigidbody-less rock
        // remain.
        Click(spawner, 4, 1, 10, 10);
        Assert.Null(Scene.Find("crate"));
        Assert.Null(Scene.Find("body"));
        Assert.NotNull(Scene.Find("cart"));
        Assert.NotNull(Scene.Find("rock"));
    }

    [Fact]
    public void BombFromAside_StartsOffToOneSideFacingTheClick()
    {
        itemSpawner_v2 spawner = Sandbox();
        Random.InitState(7);
        for (int i = 0; i < 8; i++)
        {
            Click(spawner, 6, 0);
            GameObject bomb = Scene.Find("bomb(Clone)");
            // Each bomb starts 3 to 4 units off in x or y from (0, 1, -9), never in z, facing the
            // click point.
            Vector3 offset = bomb.transform.position - new Vector3(0, 1, -9);
            float off = System.Math.Max(System.Math.Abs(offset.x), System.Math.Abs(offset.y));
            Assert.InRange(off, 3, 4);
            Assert.Equal(0, offset.z, 3);
            Vector3 toClick = new Vector3(0, 1, -0.5f) - bomb.transform.position;
            Scene.Near(toClick / toClick.magnitude, bomb.transform.rotation * Vector3.forward);
            // Destroying each bomb lets the next Find return the new one.
            Object.Destroy(bomb);
        }
    }

    [Fact]
    public void RagdollMaterial_IsKeptAndShared()
    {
        itemSpawner_v2 spawner = Sandbox();
        spawner.Apply_RagdollMatID(2);
        Assert.Equal(2, spawner.Get_RagdollMatID());
        Assert.Equal(2, global_otherVals.dudeMatVal);
    }
}

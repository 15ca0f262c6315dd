/*
 * Test helpers that reset the scene, add and find objects, compare vectors and capture console
 * output.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Скрипты держат статическое состояние: тесты идут по одному.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    // Пустая сцена с индексом 0.
    public static void New()
    {
        // Every object is destroyed and scene 0 loaded, then a zero-length frame runs before the
        // test adds anything.
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) Object.Destroy(go);
        SceneManager.LoadScene(0);
        Engine.Frame(0);
    }

    public static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public static GameObject Find(string name) => Object.FindObjectsOfType<GameObject>().FirstOrDefault(go => go.name == name);

    /// <summary>
    /// Passes when the vectors differ by less than 0.01 in length.
    /// </summary>
    public static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"{expected} != {actual}");

    // Что записали звуки и реклама за время действия.
    public static string Output(System.Action action)
    {
        TextWriter old = System.Console.Out;
        var writer = new StringWriter();
        System.Console.SetOut(writer);
        // Console output is restored even if the action throws.
        try { action(); } finally { System.Console.SetOut(old); }
        return writer.ToString();
    }
}

using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and builds what the scene would hold.
public abstract class SceneTest
{
    protected const float Frame = 1 / 60f;

    protected SceneTest()
    {
        Host.Reset();
        scorekeeper.score = scorekeeper.penalty = scorekeeper.dif = 0;
    }

    // Puts a script on a new object.
    protected static T Make<T>(string name, string tag = "Untagged", float x = 0, float y = 0, Transform parent = null) where T : Component, new()
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y);
        return o.AddComponent<T>();
    }

    protected static T Prefab<T>(string name, string tag = "Untagged", float x = 0, float y = 0) where T : Component, new()
    {
        var component = Make<T>(name, tag, x, y);
        component.gameObject.SetActive(false);
        return component;
    }

    protected static scorekeeper Keeper(string name = "score")
    {
        var keeper = Make<scorekeeper>(name);
        keeper.text = keeper.gameObject.AddComponent<Text>();
        return keeper;
    }

    protected static Sprite[] Sprites(int count) => Enumerable.Range(0, count).Select(i => new Sprite("sprite " + i)).ToArray();

    // What the physics would report: something tagged so touches the object.
    protected static void Touch(Component target, string tag) =>
        target.gameObject.SendMessage("OnTriggerEnter2D", Make<Collider2D>("other", tag));

    protected static void Run(float seconds)
    {
        for (var i = 0; i < seconds * 60 - 0.5f; i++)
            Host.Step(Frame);
    }

    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Host.Step(0);
    }

    protected static void AssertSound(string clip) =>
        Assert.Contains(Object.FindObjectsOfType<AudioSource>(), s => s.clip?.name == clip && s.isPlaying);
}

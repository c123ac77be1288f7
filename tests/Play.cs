using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the level as the example does and drives it as the example does: clicks and UI handler
/// calls, each followed by a frame, and frames of game time. A test fails if a script throws.
/// </summary>
public abstract class Play : System.IDisposable
{
    readonly StringWriter errors = new StringWriter();

    protected Play()
    {
        System.Console.SetError(errors);
        Build(tutorial: false);
    }

    public void Dispose() => Assert.Equal("", errors.ToString());

    protected static void Build(bool tutorial)
    {
        Level.Build(tutorial);
        Engine.Step();
    }

    protected static GameObject Get(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;

    protected static void Click(string name)
    {
        Get(name).SendMessage("OnMouseDown");
        Engine.Step();
    }

    protected static void Send(string name, string method, object value = null)
    {
        Get(name).SendMessage(method, value);
        Engine.Step();
    }

    /// <summary>Selects the unit and clicks the spot.</summary>
    protected static void Move(string unit, string spot)
    {
        Click(unit);
        Click(spot);
    }

    protected static string Lit() => string.Join(" ", Object.FindObjectsOfType<SpriteRenderer>().Where(sprite => sprite.enabled).Select(sprite => sprite.gameObject.name));

    /// <summary>Where a unit stands on a spot: on it, one tenth nearer the camera for a soldier.</summary>
    protected static Vector3 At(string spot, float z = 0f) => Get(spot).transform.position + new Vector3(0, 0, z);

    /// <summary>Runs frames until the spawner's enemy has come, at most the seconds given.</summary>
    protected static GameObject AwaitEnemy(string spawner, float seconds = 20)
    {
        for (int i = 0; i < seconds * Engine.FramesPerSecond && Get<CombatManager>(spawner).enemy == null; i++) Engine.Step();
        Engine.Run(0.2f);
        return Get<CombatManager>(spawner).enemy;
    }
}

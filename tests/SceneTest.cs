using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes as the host does: a fresh start for each test, then frames, contacts,
/// clicks and the PlayerPrefs that a player left.
/// </summary>
public abstract class SceneTest
{
    protected const float FrameSeconds = 0.25f;

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Input.held.Clear();
        Input.pressed.Clear();
        Input.axes.Clear();
        Input.acceleration = default;
        Time.time = 0;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Application.platform = RuntimePlatform.WindowsEditor;
        Application.quitAsked = false;
        Application.urlOpened = null;
        NewBehaviourScript1.score = 0;
        Scenes.Register();
    }

    /// <summary>
    /// Builds the scene and runs its first frame, in which its scripts start.
    /// </summary>
    protected static void Load(string scene)
    {
        Engine.Load(scene);
        Engine.Frame(FrameSeconds);
    }

    /// <summary>
    /// Picks the level and goes through the loading page to the started race, as the menu does.
    /// </summary>
    protected static NewBehaviourScript1 Race(int level)
    {
        coding.levelClicked = level;
        Load("loadingPage");
        Play(2 * FrameSeconds);
        return Script<NewBehaviourScript1>("race");
    }

    protected static void Play(float seconds)
    {
        for (float played = 0; played < seconds; played += FrameSeconds)
            Engine.Frame(FrameSeconds);
    }

    protected static T Script<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static void Click(GameObject button)
    {
        button.SendMessage("OnClick");
    }

    /// <summary>
    /// The car's collider entering (or leaving) the named trigger, unless its collider is off.
    /// </summary>
    protected static void Touch(string name, string message = "OnTriggerEnter")
    {
        var trigger = GameObject.Find(name);
        if (trigger.collider == null || trigger.collider.enabled)
            trigger.SendMessage(message, GameObject.Find("car").GetComponent<Collider>());
    }

    protected static void CrossLine(int times)
    {
        for (int i = 0; i < times; i++)
            Touch("finishLine");
        Engine.Frame(FrameSeconds);
    }

    protected static void PassCheckpoint(string name)
    {
        Touch(name);
        Touch(name, "OnTriggerExit");
    }

    protected static void Finger(GameObject wheel, string message, object value, float x, float y)
    {
        UICamera.lastTouchPosition = new Vector2(x, y);
        wheel.SendMessage(message, value);
    }
}

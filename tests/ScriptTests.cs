using System;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The stand-in's state is static, so all tests sit in one class, run one at a time, each in a fresh scene.
/// </summary>
public class ScriptTests
{
    public ScriptTests()
    {
        // xUnit builds a new instance for every test, so this runs before each one, and loading a
        // scene drops the objects the last test left behind.
        SceneManager.LoadScene("Test");
        // Camera.main finds a camera only through this tag and only in the active scene, so this
        // camera must be made after the scene is loaded.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>(); // 1280 x 640 pixels show 20 x 10 units: 64 pixels a unit
    }

    /// <summary>
    /// Each call makes a new object in the active scene, so Engine.Frame will run the script's
    /// Start and Update.
    /// </summary>
    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    [Fact]
    public void ActivateObjectTogglesItsTargetOffAndOn()
    {
        ActivateObject activate = Make<ActivateObject>("Switch");
        activate.targetObject = new GameObject("Door");
        // New objects start active, so the first toggle turns the door off and the second turns it
        // back on.
        activate.ToggleObjectActive();
        Assert.False(activate.targetObject.activeSelf);
        activate.ToggleObjectActive();
        Assert.True(activate.targetObject.activeSelf);
    }

    [Fact]
    public void ActivateObjectWithNoTargetWarns()
    {
        TextWriter stdout = Console.Out;
        StringWriter output = new StringWriter();
        // Debug.LogWarning writes to the console with a "Warning: " prefix, so swapping
        // Console.Out captures the text being checked.
        Console.SetOut(output);
        Make<ActivateObject>("Switch").ToggleObjectActive();
        Console.SetOut(stdout);
        Assert.Equal("Warning: Target object is not assigned.", output.ToString().Trim());
    }

    [Fact]
    public void ChangeIsPartWayThenEndsOnItsTargets()
    {
        Change change = Make<Change>("Box");
        change.targetPosition = new Vector3(4, 2, 0);
        change.targetScale = new Vector3(2, 3, 1);
        // This frame runs the script's Start before StartTransformation is called.
        Engine.Frame(0.25f);
        change.StartTransformation();
        Engine.Frame(0.25f);
        // After one 0.25-second frame the object is a quarter of the way there: (4, 2) × 0.25 =
        // (1, 0.5), and the scale goes 1 + (2 − 1) × 0.25 = 1.25 and 1 + (3 − 1) × 0.25 = 1.5,
        // with z staying at 1.
        Assert.Equal(new Vector3(1, 0.5f, 0), change.transform.position);
        Assert.Equal(new Vector3(1.25f, 1.5f, 1), change.transform.localScale);
        for (int i = 0; i < 3; i++)
        {
            Engine.Frame(0.25f);
        }
        // Three more 0.25-second frames bring the total to one second, which ends exactly on the
        // targets.
        Assert.Equal(change.targetPosition, change.transform.position);
        Assert.Equal(change.targetScale, change.transform.localScale);
    }

    [Fact]
    public void ChangeWithZeroDurationSnapsToItsTargets()
    {
        Change change = Make<Change>("Box");
        change.duration = 0;
        change.targetPosition = new Vector3(4, 2, 0);
        change.targetScale = new Vector3(2, 3, 1);
        // With zero duration the targets are reached during the call itself, with no frame needed.
        change.StartTransformation();
        Assert.Equal(change.targetPosition, change.transform.position);
        Assert.Equal(change.targetScale, change.transform.localScale);
    }

    [Fact]
    public void DragObjectKeepsTheGrabOffsetAndFiresItsEvents()
    {
        DragObject drag = Make<DragObject>("Box");
        drag.transform.position = new Vector3(2, 1, 0);
        string fired = "";
        drag.onStartDrag = new UnityEvent();
        drag.onStartDrag.AddListener(() => fired += "start ");
        drag.onEndDrag = new UnityEvent();
        drag.onEndDrag.AddListener(() => fired += "end");
        Engine.Frame(0.02f);
        Input.mousePosition = new Vector3(704, 384, 0); // world (1, 1)
        drag.OnPointerDown(new PointerEventData());
        Input.mousePosition = new Vector3(768, 448, 0); // world (2, 2)
        drag.OnDrag(new PointerEventData());
        drag.OnPointerUp(new PointerEventData());
        // Grabbing at world (1, 1) with the box at (2, 1) gives an offset of (1, 0), so dragging
        // to world (2, 2) leaves the box at (3, 2, 0).
        Assert.Equal(new Vector3(3, 2, 0), drag.transform.position);
        // The string shows that both events fired, each once and in this order.
        Assert.Equal("start end", fired);
    }

    [Fact]
    public void ExitQuitsThePlayer()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Make<Exit>("Quit Button").QuitGame();
        // quitting is a static event, so the handler is removed before asserting; otherwise later
        // tests would still call it.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void MouseFollowSitsAtTheMouseAndFacesItsTarget()
    {
        MouseFollow follow = Make<MouseFollow>("Pointer");
        follow.targetObject = new GameObject("Target").transform;
        follow.targetObject.position = new Vector3(4, 5, 0);
        Input.mousePosition = new Vector3(704, 384, 0); // world (1, 1)
        Engine.Frame(0.02f);
        Assert.Equal(new Vector3(1, 1, 0), follow.transform.position);
        // From (1, 1) the target at (4, 5) is 3 across and 4 up, and the angle is checked to three
        // decimals.
        Assert.Equal(53.130f, follow.transform.eulerAngles.z, 3); // atan2(4, 3)
    }

    [Fact]
    public void MouseFollowWithNoTargetMovesAndDoesNotTurn()
    {
        MouseFollow follow = Make<MouseFollow>("Pointer");
        Input.mousePosition = new Vector3(704, 384, 0);
        Engine.Frame(0.02f);
        Assert.Equal(new Vector3(1, 1, 0), follow.transform.position);
        // With no target, eulerAngles keeps its default of zero.
        Assert.Equal(0, follow.transform.eulerAngles.z);
    }

    [Fact]
    public void OnClickEventInvokesItsEventOnClick()
    {
        OnClickEvent click = Make<OnClickEvent>("Button");
        bool clicked = false;
        click.OnMouseDownEvent = new UnityEvent();
        click.OnMouseDownEvent.AddListener(() => clicked = true);
        // SendMessage finds OnMouseDown by reflection, whether it is public or private.
        click.gameObject.SendMessage("OnMouseDown");
        Assert.True(clicked);
    }

    [Fact]
    public void RetainTransformPutsBackThePosesTakenAtStart()
    {
        Transform box = new GameObject("Box").transform;
        box.position = new Vector3(1, 2, 0);
        box.localScale = new Vector3(2, 2, 1);
        box.eulerAngles = new Vector3(0, 0, 30);
        RetainTransform retain = Make<RetainTransform>("Retain");
        retain.targetTransforms = new[] { box };
        retain.targetScales = new Vector3[1];
        retain.targetPosition = new Vector3[1];
        retain.targetRotationEuler = new Vector3[1];
        // This frame runs Start, where the poses are taken, before they are overwritten below.
        Engine.Frame(0.02f);
        // Vector3 is a struct, so the chained assignment gives each of the three fields its own
        // copy of (5, 5, 5).
        box.position = box.localScale = box.eulerAngles = new Vector3(5, 5, 5);
        retain.UseGoalPosition();
        Assert.Equal(new Vector3(1, 2, 0), box.position);
        Assert.Equal(new Vector3(2, 2, 1), box.localScale);
        Assert.Equal(new Vector3(0, 0, 30), box.eulerAngles);
    }

    [Fact]
    public void SceneChangerLoadsSceneToLoad()
    {
        SceneChanger changer = Make<SceneChanger>("Door");
        changer.sceneToLoad = "Kitchen";
        changer.ChangeScene();
        Assert.Equal("Kitchen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SoundLibraryPlaysTheNamedClip()
    {
        SoundLibrary sounds = Make<SoundLibrary>("Sounds");
        sounds.audioSource = sounds.gameObject.AddComponent<AudioSource>();
        sounds.boxUp = new AudioClip { name = "boxUp" };
        sounds.PlayBoxUp();
        // Assert.Same checks that the source was given this clip itself, not an equal one.
        Assert.Same(sounds.boxUp, sounds.audioSource.clip);
        Assert.True(sounds.audioSource.isPlaying);
    }

    [Fact]
    public void SoundLibrary1PlaysTheNamedClip()
    {
        SoundLibrary1 sounds = Make<SoundLibrary1>("Sounds");
        sounds.audioSource = sounds.gameObject.AddComponent<AudioSource>();
        sounds.gulp = new AudioClip { name = "gulp" };
        sounds.PlayGulp();
        Assert.Same(sounds.gulp, sounds.audioSource.clip);
        Assert.True(sounds.audioSource.isPlaying);
    }
}

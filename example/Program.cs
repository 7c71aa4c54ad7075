// Plays the part of the Unity player: builds the scene in code, as the Unity editor would have
// saved it, runs frames with the stand-in's Engine.Frame and hands on the mouse.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

// Camera.main finds this camera only through the MainCamera tag, and the camera's position decides
// where screen pixels land in the world.
GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
camera.transform.position = new Vector3(0, 0, -10);
camera.AddComponent<Camera>(); // 1280 x 640 pixels show 20 x 10 units: 64 pixels a unit

SoundLibrary sounds = Sounds<SoundLibrary>("Sounds");
SoundLibrary1 sounds1 = Sounds<SoundLibrary1>("Sounds1");

GameObject door = new GameObject("Door");
door.transform.position = new Vector3(4, 5, 0);
ActivateObject doorSwitch = new GameObject("Door Switch").AddComponent<ActivateObject>();
doorSwitch.targetObject = door;
GameObject lamp = Button("Lamp", doorSwitch.ToggleObjectActive);

DragObject box = new GameObject("Box").AddComponent<DragObject>();
box.transform.position = new Vector3(2, 1, 0);
box.onStartDrag = Event(sounds.PlayBoxUp);
box.onEndDrag = Event(sounds.PlayBoxDown);

MouseFollow pointer = new GameObject("Pointer").AddComponent<MouseFollow>();
pointer.targetObject = door.transform;

Change drawer = new GameObject("Drawer").AddComponent<Change>();
drawer.targetPosition = new Vector3(-4, 2, 0);
drawer.targetScale = new Vector3(2, 2, 1);

RetainTransform retain = new GameObject("Retain").AddComponent<RetainTransform>();
// Each array gets one slot per target transform, in the same order, as the tests also set them up
// before the first frame.
retain.targetTransforms = new[] { drawer.transform, box.transform };
retain.targetScales = new Vector3[2];
retain.targetPosition = new Vector3[2];
retain.targetRotationEuler = new Vector3[2];

SceneChanger changer = new GameObject("Scene Changer").AddComponent<SceneChanger>();
changer.sceneToLoad = "Kitchen";
GameObject transformButton = Button("Transform Button", drawer.StartTransformation);
GameObject resetButton = Button("Reset Button", retain.UseGoalPosition);
GameObject sceneButton = Button("Scene Button", changer.ChangeScene);
GameObject exitButton = Button("Exit Button", new GameObject("Exit").AddComponent<Exit>().QuitGame);
Application.quitting += () => Console.WriteLine("The player quit.");

// The first frame runs Start on every script made so far, before any Update, so the poses kept for
// reset are the drawer at the origin with scale 1 and the box at (2, 1, 0).
Engine.Frame(0.25f);
// (704 − 640) / 64 = 1 and (384 − 320) / 64 = 1, so this pixel is world (1, 1).
Input.mousePosition = new Vector3(704, 384, 0);
Engine.Frame(0.25f);
// From (1, 1) the door at (4, 5) is 3 across and 4 up, so the angle toward it is atan2(4, 3),
// about 53.13 degrees.
Console.WriteLine($"Pointer at {pointer.transform.position}, turned {pointer.transform.eulerAngles.z:F2} degrees toward the door");

lamp.SendMessage("OnMouseDown");

// The grab at world (1, 1) with the box at (2, 1) keeps an offset of (1, 0), so the mouse at world
// (2, 2) leaves the box at (3, 2, 0).
box.OnPointerDown(new PointerEventData());
Input.mousePosition = new Vector3(768, 448, 0);
box.OnDrag(new PointerEventData());
box.OnPointerUp(new PointerEventData());
Console.WriteLine($"Box dragged to {box.transform.position}");

transformButton.SendMessage("OnMouseDown");
// The tests show a quarter of the change after the first 0.25-second frame and the full targets
// after four, so the last line reads (-4.00, 2.00, 0.00) with scale (2.00, 2.00, 1.00).
for (int frame = 0; frame < 4; frame++)
{
    Engine.Frame(0.25f);
    Console.WriteLine($"Drawer at {drawer.transform.position}, scale {drawer.transform.localScale}");
}

// Putting back the first frame's poses also undoes the drag, so the box returns to (2, 1, 0).
resetButton.SendMessage("OnMouseDown");
Console.WriteLine($"Put back: drawer at {drawer.transform.position}, scale {drawer.transform.localScale}; box at {box.transform.position}");

sounds.PlayPesHrack();
sounds1.PlayCar();
sceneButton.SendMessage("OnMouseDown");
Console.WriteLine("Scene loaded: " + SceneManager.GetActiveScene().name);
// SendMessage calls the button's script directly, so it still works after its scene was replaced,
// and quitting prints the line registered above.
exitButton.SendMessage("OnMouseDown");

static UnityEvent Event(UnityAction action)
{
    UnityEvent unityEvent = new UnityEvent();
    unityEvent.AddListener(action);
    return unityEvent;
}

static GameObject Button(string name, UnityAction action)
{
    GameObject button = new GameObject(name);
    button.AddComponent<OnClickEvent>().OnMouseDownEvent = Event(action);
    return button;
}

// A sound library's object: each AudioClip field gets a clip named after it, audioSource its own source.
static T Sounds<T>(string name) where T : MonoBehaviour, new()
{
    T library = new GameObject(name).AddComponent<T>();
    foreach (FieldInfo field in typeof(T).GetFields())
    {
        // Any public field that is not an AudioClip gets a new AudioSource on the same object, so
        // every such field must be able to hold one.
        field.SetValue(library, field.FieldType == typeof(AudioClip)
            ? new AudioClip { name = field.Name } : library.gameObject.AddComponent<AudioSource>());
    }
    return library;
}

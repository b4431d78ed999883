// The scene that the example loads, built in code as the Inspector would set it up, and the
// engine's calls into it in Unity's order. The tests load it too.
using System.Linq;
using UnityEngine;

public class Scene
{
    public readonly PlayerCar_mobileM2 car;

    public readonly damage health;

    public readonly GameObject[] cameras = { new GameObject("cam1"), new GameObject("cam2"), new GameObject("cam3") };

    public readonly GameObject[] cameraButtons = { new GameObject("cameraGui1"), new GameObject("cameraGui2"), new GameObject("cameraGui3") };

    public readonly CameraSwitchin[] switches;

    public readonly SmoothFollow2 follow = Part<SmoothFollow2>("FollowCamera");

    public readonly CarLockDefaults defaults;

    public readonly CarUnlockTracker tracker;

    public readonly GUITexture[] unlocked = new GUITexture[10];

    public readonly GUITexture[] locked = new GUITexture[10];

    public readonly GameObject[] carColliders = new GameObject[10];

    public readonly ScoreDisplay score = Part<ScoreDisplay>("ScoreDisplay");

    public readonly Collider police = Part<Collider>("PoliceCar");

    private readonly MonoBehaviour[] scripts;

    public Scene()
    {
        GameObject carObject = new GameObject("PlayerCar") { tag = "Player" };
        carObject.AddComponent<Rigidbody>();
        carObject.AddComponent<AudioSource>();
        car = carObject.AddComponent<PlayerCar_mobileM2>();
        car.FrontLeftWheel = Part<WheelCollider>("FrontLeftWheel");
        car.FrontRightWheel = Part<WheelCollider>("FrontRightWheel");
        car.BackLeftWheel = Part<WheelCollider>("BackLeftWheel");
        car.BackRightWheel = Part<WheelCollider>("BackRightWheel");
        car.GearRatio = new float[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
        car.leftTurnButton = Button("leftTurnButton", 0f, 0f);
        car.rightTurnButton = Button("rightTurnButton", 100f, 0f);
        car.reverseButton = Button("reverseButton", 500f, 0f);
        car.brakeButton = Button("brakeButton", 600f, 0f);
        car.gasButton = Button("gasButton", 700f, 0f);
        car.restartButton = Button("restartButton", 700f, 500f);
        car.BreakeLight = Part<Light>("BreakeLight");
        car.skidAudio = Part<AudioSource>("SkidAudio");
        health = carObject.AddComponent<damage>();
        health.healthguitext = Part<GUIText>("HealthText");

        switches = cameraButtons.Select(button => button.AddComponent<CameraSwitchin>()).ToArray();
        foreach (CameraSwitchin cameraSwitch in switches)
        {
            (cameraSwitch.cam1, cameraSwitch.cam2, cameraSwitch.cam3) = (cameras[0], cameras[1], cameras[2]);
            (cameraSwitch.cameraGui1, cameraSwitch.cameraGui2, cameraSwitch.cameraGui3) = (cameraButtons[0], cameraButtons[1], cameraButtons[2]);
        }

        GameObject carSelect = new GameObject("CarSelect");
        defaults = carSelect.AddComponent<CarLockDefaults>();
        tracker = carSelect.AddComponent<CarUnlockTracker>();
        for (int i = 0; i < 10; i++)
        {
            string car = "car" + (i + 1);
            unlocked[i] = Part<GUITexture>(car + "Unlocked");
            locked[i] = Part<GUITexture>(car + "Locked");
            carColliders[i] = new GameObject(car + "Collider");
            foreach (MonoBehaviour script in new MonoBehaviour[] { defaults, tracker })
            {
                Inspect(script, car + "Unlocked", unlocked[i]);
                Inspect(script, car + "Locked", locked[i]);
            }
            Inspect(tracker, car + "Collider", carColliders[i]);
        }
        police.gameObject.tag = "Police";
        scripts = new MonoBehaviour[] { car, health, switches[0], switches[1], switches[2], follow, defaults, tracker, score };
    }

    /// <summary>Loads the scene: Main on each script that has one, then Start.</summary>
    public void Load()
    {
        Send("Main");
        Send("Start");
    }

    /// <summary>One frame, the game time moved on by deltaTime.</summary>
    public void Frame()
    {
        Time.time += Time.deltaTime;
        Send("FixedUpdate");
        Send("Update");
        MonoBehaviour.ResumeCoroutines();
        Send("LateUpdate");
        Send("OnGUI");
    }

    /// <summary>A finger resting on the middle of the button, or lifting from it.</summary>
    public static void Touch(GUITexture button, TouchPhase phase = TouchPhase.Stationary)
    {
        Vector2 middle = new Vector2(button.pixelInset.x + 50f, button.pixelInset.y + 50f);
        Input.touches = new[] { new Touch { phase = phase, position = middle } };
    }

    /// <summary>The front wheels' rpm, as the physics would report it.</summary>
    public void Rpm(float rpm)
    {
        car.FrontLeftWheel.rpm = rpm;
        car.FrontRightWheel.rpm = rpm;
    }

    /// <summary>The car-select screen, a letter a car: U where it shows unlocked, L where locked.</summary>
    public string Cars()
    {
        return string.Concat(unlocked.Select(texture => texture.active ? 'U' : 'L'));
    }

    /// <summary>Clicks the camera button that shows.</summary>
    public void Click()
    {
        switches.First(cameraSwitch => cameraSwitch.active).OnMouseDown();
    }

    /// <summary>The player car runs into the collider.</summary>
    public void Hit(Collider collider)
    {
        health.OnControllerColliderHit(new ControllerColliderHit { collider = collider });
    }

    // Unity calls a message on each script of an active object that has it.
    private void Send(string message)
    {
        foreach (MonoBehaviour script in scripts.Where(script => script.active))
        {
            script.GetType().GetMethod(message)?.Invoke(script, null);
        }
    }

    private static T Part<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    private static GUITexture Button(string name, float x, float y)
    {
        GUITexture button = Part<GUITexture>(name);
        button.pixelInset = new Rect(x, y, 100f, 100f);
        return button;
    }

    // The Inspector sets a script's public field by its name.
    private static void Inspect(MonoBehaviour script, string field, object value)
    {
        script.GetType().GetField(field).SetValue(script, value);
    }
}

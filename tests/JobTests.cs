/*
 * Checks the scripts' jobs through the same Scene the example loads. Each test seeds saved prefs,
 * input or time, then calls Load and steps Frame, asserting on what the scripts left on wheels,
 * lights, textures, cameras and text. The constructor wipes the static state first, so no test
 * sees an earlier test's objects, prefs, touches or clock. Helpers turn object states into
 * strings, so one assertion checks a whole row.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// PlayerPrefs, Input, Time, the tagged objects and damage.health are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    private readonly Scene scene;

    private readonly PlayerCar_mobileM2 car;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before each one. The scene list must
    /// be cleared because FindWithTag searches every object ever built, and it would find a stale
    /// Player or Police first.
    /// </summary>
    public JobTests()
    {
        GameObject.ClearScene();
        PlayerPrefs.DeleteAll();
        Input.touches = new Touch[0];
        Input.acceleration = default;
        Time.time = 0f;
        Time.deltaTime = 0.1f;
        scene = new Scene();
        car = scene.car;
    }

    [Fact]
    public void CameraButtonsCycleTheCameras()
    {
        scene.Load();
        // The first three flags are the buttons and the last three the cameras. After loading,
        // only the first button shows and every camera is on. Each click passes to the next button
        // and leaves only its camera on, wrapping from the third back to the first.
        Assert.Equal("100111", Flags(scene.cameraButtons) + Flags(scene.cameras));
        scene.Click();
        Assert.Equal("010010", Flags(scene.cameraButtons) + Flags(scene.cameras));
        scene.Click();
        Assert.Equal("001001", Flags(scene.cameraButtons) + Flags(scene.cameras));
        scene.Click();
        Assert.Equal("100100", Flags(scene.cameraButtons) + Flags(scene.cameras));
        // Once the shown button no longer has its cameraGui1 name, a click changes no flag.
        scene.cameraButtons[0].name = "cameraGui4";
        scene.Click();
        Assert.Equal("100100", Flags(scene.cameraButtons) + Flags(scene.cameras));
    }

    [Fact]
    public void CarSelectStartsWithCarOneUnlocked()
    {
        scene.Load();
        Assert.Equal("ULLLLLLLLL", Cars());
    }

    [Fact]
    public void SavedProgressUnlocksTheNextCar()
    {
        // Savedcar1 = 1 and Savedcar9 = 9 unlock car 2 and car 10 beside car 1, and they
        // reactivate those same three colliders from all off.
        PlayerPrefs.SetInt("Savedcar1", 1);
        PlayerPrefs.SetInt("Savedcar9", 9);
        PlayerPrefs.SetInt("carSelect", 4);
        Array.ForEach(scene.carColliders, collider => collider.active = false);
        scene.Load();
        scene.Frame();
        Assert.Equal("UULLLLLLLU", Cars());
        Assert.Equal("1100000001", Flags(scene.carColliders));
        Assert.Equal(4, scene.tracker.carSelect);
    }

    [Fact]
    public void ZeroLocksACarAndAnotherValueLeavesIt()
    {
        // Savedcar2 = 2 unlocks car 3. Setting carReached2 to 5 leaves car 3 unlocked, while
        // setting it to 0 locks it again.
        PlayerPrefs.SetInt("Savedcar2", 2);
        scene.Load();
        scene.Frame();
        Assert.Equal("ULULLLLLLL", Cars());
        scene.tracker.carReached2 = 5;
        scene.Frame();
        Assert.Equal("ULULLLLLLL", Cars());
        scene.tracker.carReached2 = 0;
        scene.Frame();
        Assert.Equal("ULLLLLLLLL", Cars());
    }

    [Fact]
    public void TouchesDriveBrakeAndReverse()
    {
        scene.Load();
        Scene.Touch(car.gasButton);
        scene.Frame();
        // This is 230 over the first gear ratio 4.31 set in Scene, about 53.36. Reverse negates it
        // and sets speed to -30. An Ended touch, even on another button, zeroes the torque and
        // brake and puts the light out.
        Assert.True(car.FrontLeftWheel.motorTorque == 230f / 4.31f && car.FrontRightWheel.motorTorque == 230f / 4.31f);
        Scene.Touch(car.brakeButton);
        scene.Frame();
        Assert.True(car.BackLeftWheel.brakeTorque == 90f && car.BackRightWheel.brakeTorque == 90f && car.BreakeLight.active);
        Scene.Touch(car.reverseButton);
        scene.Frame();
        Assert.True(car.FrontLeftWheel.motorTorque == -230f / 4.31f && car.speed == -30);
        Scene.Touch(car.leftTurnButton, TouchPhase.Ended);
        scene.Frame();
        Assert.True(car.FrontLeftWheel.motorTorque == 0f && car.BackRightWheel.brakeTorque == 0f && !car.BreakeLight.active);
    }

    [Fact]
    public void ButtonsSteerTheFrontWheels()
    {
        scene.Load();
        // ControlSelect is unset and reads as 0, so the tilt set here does not matter. The left
        // button gives -20 degrees, the right +20, and lifting the finger gives 0.
        Input.acceleration = new Vector3(0.5f, 0f, 0f);
        Scene.Touch(car.leftTurnButton);
        scene.Frame();
        Assert.True(car.FrontLeftWheel.steerAngle == -20f && car.FrontRightWheel.steerAngle == -20f);
        Scene.Touch(car.rightTurnButton);
        scene.Frame();
        Assert.True(car.FrontLeftWheel.steerAngle == 20f && car.FrontRightWheel.steerAngle == 20f);
        Scene.Touch(car.rightTurnButton, TouchPhase.Ended);
        scene.Frame();
        Assert.Equal(0f, car.FrontRightWheel.steerAngle);
    }

    [Fact]
    public void TiltSteersBySpeedAndTheButtonsDoNot()
    {
        PlayerPrefs.SetInt("ControlSelect", 1);
        scene.Load();
        Input.acceleration = new Vector3(0.5f, 0f, 0f);
        // With tilt 0.5, speed 50 gives 7.5 degrees and speed 150 gives 5. Afterwards, a
        // left-button touch with tilt 0.2 leaves the angle at 5, not the button's -20.
        car.speed = 50;
        scene.Frame();
        Assert.True(car.FrontLeftWheel.steerAngle == 7.5f && car.FrontRightWheel.steerAngle == 7.5f);
        car.speed = 150;
        scene.Frame();
        Assert.True(car.FrontLeftWheel.steerAngle == 5f && car.FrontRightWheel.steerAngle == 5f);
        car.speed = 100;
        Input.acceleration = new Vector3(0.2f, 0f, 0f);
        Scene.Touch(car.leftTurnButton);
        scene.Frame();
        Assert.Equal(5f, car.FrontLeftWheel.steerAngle);
    }

    [Fact]
    public void EngineRpmSetsPitchCentreOfMassAndDrag()
    {
        scene.Load();
        // Front rpm of 600 and 200 average 400, so in gear 0 the pitch is 400 × 4.31 / 3000 + 1,
        // about 1.575.
        car.FrontLeftWheel.rpm = 600f;
        car.FrontRightWheel.rpm = 200f;
        car.rigidbody.velocity = new Vector3(0f, 30f, 0f);
        scene.Frame();
        Assert.Equal(0, car.CurrentGear);
        Assert.Equal(400f * 4.31f / 3000f + 1f, car.audio.pitch, 5);
        Assert.Equal(new Vector3(0f, -1.5f, 0f), car.rigidbody.centerOfMass);
        Assert.Equal(0.2f, car.rigidbody.drag, 5);
    }

    [Fact]
    public void GearsShiftUpDownOrStay()
    {
        scene.Load();
        // Each call gives a starting gear and its rpm. Gear 0 at 800 shifts up with the pitch
        // exactly 2, gear 5 at 500 drops to 1, and gear 1 stays at both 4000 and 100.
        Assert.Equal(1, GearAfter(0, 800f));
        Assert.Equal(2f, car.audio.pitch);
        Assert.Equal(1, GearAfter(5, 500f));
        Assert.Equal(1, GearAfter(1, 4000f));
        Assert.Equal(1, GearAfter(1, 100f));
    }

    [Fact]
    public void SidewaysSlipOverTenPlaysTheSkid()
    {
        scene.Load();
        // A slip of -12 turns the skid on, so the sign does not count, and exactly 10 turns it off
        // again.
        car.BackRightWheel.groundHit.sidewaysSlip = -12f;
        scene.Frame();
        Assert.True(car.skidAudio.enabled);
        car.BackRightWheel.groundHit.sidewaysSlip = 10f;
        scene.Frame();
        Assert.False(car.skidAudio.enabled);
    }

    [Fact]
    public void RestingOnRestartMovesTheCarDown()
    {
        scene.Load();
        // The test never clears the touch, so the finger rests on restart for both frames.
        // Afterwards y has dropped by 0.5, and x and z are unchanged.
        car.transform.position = new Vector3(1f, 2f, 3f);
        Scene.Touch(car.restartButton);
        scene.Frame();
        scene.Frame();
        Assert.Equal(new Vector3(1f, 1.5f, 3f), car.transform.position);
    }

    [Fact]
    public void ScoresShowFromSavedPrefs()
    {
        PlayerPrefs.SetInt("ScorePref", 120);
        scene.Load();
        // Standard output is captured for one frame, because the GUI.Label stub writes each label
        // there, and it is restored before the assertions.
        TextWriter console = Console.Out;
        StringWriter drawn = new StringWriter();
        Console.SetOut(drawn);
        scene.Frame();
        Console.SetOut(console);
        Assert.Equal("Total Killed : 0\nTotal Score : 120\n", drawn.ToString());
        Assert.Equal(Color.red, GUI.color);
    }

    [Fact]
    public void FollowCameraChasesThePlayer()
    {
        // The car stands at the origin facing yaw 90. After one frame the camera has turned to 27
        // degrees and stands 10 units behind along that yaw, at height 1. Here 57.29578 is degrees
        // per radian, as in the stub's Rad2Deg.
        car.transform.eulerAngles = new Vector3(0f, 90f, 0f);
        scene.Load();
        scene.Frame();
        Transform camera = scene.follow.transform;
        double yaw = 27.0 / 57.29578;
        Assert.Equal(-10.0 * Math.Sin(yaw), camera.position.x, 3);
        Assert.Equal(1.0, camera.position.y, 3);
        Assert.Equal(-10.0 * Math.Cos(yaw), camera.position.z, 3);
        Assert.Equal(27f, camera.eulerAngles.y, 3);
    }

    [Fact]
    public void FollowCameraWithNoTargetDoesNothing()
    {
        scene.Load();
        scene.follow.LateUpdate();
        Assert.Equal(new Vector3(0f, 0f, 0f), scene.follow.transform.position);
    }

    [Fact]
    public void PoliceHitsTakeHealthOncePerSecond()
    {
        // With half-second frames, the wall hit and the police hits at 0 and 0.5 seconds together
        // cost one point, shown as 99. A third police hit at 1 second brings the static health to
        // 98.
        Time.deltaTime = 0.5f;
        scene.Load();
        scene.Hit(new GameObject("wall").AddComponent<Collider>());
        scene.Hit(scene.police);
        scene.Frame();
        scene.Hit(scene.police);
        scene.Frame();
        Assert.Equal("99", scene.health.healthguitext.text);
        scene.Hit(scene.police);
        Assert.Equal(98, damage.health);
        // Dying records the call to Die instead of acting on it, so the test can check that Main
        // calls Die when health is 0.
        Dying dying = new GameObject("dying").AddComponent<Dying>();
        damage.health = 0;
        dying.Main();
        Assert.True(dying.died);
    }

    private class Dying : damage
    {
        public bool died;

        public override void Die()
        {
            died = true;
        }
    }

    private static string Flags(GameObject[] objects) => string.Concat(objects.Select(o => o.active ? "1" : "0"));

    // Each car's two textures must be opposite.
    private string Cars()
    {
        for (int i = 0; i < 10; i++)
        {
            Assert.NotEqual(scene.unlocked[i].active, scene.locked[i].active);
        }
        return scene.Cars();
    }

    private int GearAfter(int gear, float rpm)
    {
        car.CurrentGear = gear;
        scene.Rpm(rpm);
        scene.Frame();
        return car.CurrentGear;
    }
}

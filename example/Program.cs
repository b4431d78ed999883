// Does the engine's part for the seven scripts: loads the scene as Unity does, then steps frames
// through a fixed sequence that reaches every job, printing after each step what the scripts set.
// Each Key=Value argument is a saved pref, stored before the scene loads.
using System;
using System.Linq;
using UnityEngine;

// An argument with no '=' or a non-integer value throws before the scene is built, since each
// argument is split at '=' and its second piece is parsed as an int.
foreach (string argument in args)
{
    string[] pair = argument.Split('=');
    PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
}

Scene scene = new Scene();
PlayerCar_mobileM2 car = scene.car;
scene.Load();

// Each Frame adds this to Time.time, so four steps make one game second, and the 18 steps below
// end at 4.5 seconds.
Time.deltaTime = 0.25f;
var steps = new (string name, Action act)[]
{
    ("load", () => { }),
    ("gas", () => { Scene.Touch(car.gasButton); scene.Rpm(200f); }),
    ("brake", () => { Scene.Touch(car.brakeButton); scene.Rpm(800f); }),
    ("lift", () => { Scene.Touch(car.brakeButton, TouchPhase.Ended); scene.Rpm(300f); }),
    ("left", () => { Scene.Touch(car.leftTurnButton); Input.acceleration.x = 0.5f; }),
    ("right", () => { Scene.Touch(car.rightTurnButton); Input.acceleration.x = -0.5f; }),
    ("reverse", () => Scene.Touch(car.reverseButton)),
    ("restart", () => Scene.Touch(car.restartButton)),
    ("skid", () => car.BackRightWheel.groundHit.sidewaysSlip = 12f),
    ("click", scene.Click), ("click", scene.Click), ("click", scene.Click),
    ("police", () => scene.Hit(scene.police)), ("police", () => scene.Hit(scene.police)),
    ("drive", Drive), ("drive", Drive), ("drive", Drive),
    ("police", () => scene.Hit(scene.police)),
};
foreach (var step in steps)
{
    // Touches and the rear slip are cleared before every step, so a touch or skid lasts only its
    // own step's frame, while rpm, tilt and position carry into later steps.
    Input.touches = new Touch[0];
    car.BackRightWheel.groundHit.sidewaysSlip = 0f;
    step.act();
    // The frame runs after the step's input is set, so the printed line shows how the scripts
    // answered that input.
    scene.Frame();
    Console.WriteLine($"{step.name,-8} torque {car.FrontLeftWheel.motorTorque:0.##} brake {car.BackRightWheel.brakeTorque}"
        + $" light {(car.BreakeLight.active ? "on" : "off")} steer {car.FrontLeftWheel.steerAngle:0.##} gear {car.CurrentGear}"
        + $" pitch {car.audio.pitch:0.00} skid {(car.skidAudio.enabled ? "on" : "off")} car {Show(car.transform.position)}"
        + $" camera {scene.cameras.First(camera => camera.active).name} button {scene.cameraButtons.First(button => button.active).name}"
        + $" health {scene.health.healthguitext.text} cars {scene.Cars()}"
        + $" follow {Show(scene.follow.transform.position)}");
}

void Drive()
{
    // Moves the car five units along world z and turns it 30 degrees, so the follow camera has a
    // new place to chase.
    car.transform.position = car.transform.position + new Vector3(0f, 0f, 5f);
    car.transform.eulerAngles.y += 30f;
}

static string Show(Vector3 v)
{
    return $"({v.x:0.00}, {v.y:0.00}, {v.z:0.00})";
}

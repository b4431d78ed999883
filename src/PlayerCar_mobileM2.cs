/*
 * Drives a touch-controlled car through four WheelColliders. Each frame, Update turns on-screen
 * buttons into throttle, brake and steer values, plus tilt steering when the saved control choice
 * is 1. It then derives engine RPM from the front wheels and lets ShiftGears pick a gear from it.
 * Torque, braking and engine pitch are set from that result. FixedUpdate separately lowers the car
 * while the restart button is held, and GearRatio needs at least one entry because CurrentGear
 * indexes it every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerCar_mobileM2 : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;

	public WheelCollider FrontRightWheel;

	public WheelCollider BackLeftWheel;

	public WheelCollider BackRightWheel;

	public GUITexture gasButton;

	public GUITexture brakeButton;

	public GUITexture leftTurnButton;

	public GUITexture rightTurnButton;

	public GUITexture reverseButton;

	public GUITexture restartButton;

	public int motorInputTouch;

	public float brakePower = 200f;

	public float[] GearRatio;

	public int CurrentGear;

	public int speed;

	public float topSpeed = 150f;

	public float revSpeed = -20f;

	public int maximumTurn = 15;

	public int minimumTurn = 10;

	public Light BreakeLight;

	public Type Car = typeof(Transform);

	public AudioSource skidAudio;

	public float EngineTorque = 230f;

	public float MaxEngineRPM = 3000f;

	public float MinEngineRPM = 1000f;

	private float EngineRPM;

	/// <summary>
	/// Read once in Start: 0, which is also the result when the key was never saved, selects the
	/// turn buttons, and 1 selects accelerometer tilt steering.
	/// </summary>
	private int controlSelect;

	public void Start()
	{
		controlSelect = PlayerPrefs.GetInt("ControlSelect");
	}

	public void FixedUpdate()
	{
		foreach (Touch touch in Input.touches)
		{
			// Translate uses the car's local axes, so each physics step the button stays held
			// moves the car 0.25 units down its own up axis.
			if (touch.phase == TouchPhase.Stationary && restartButton.HitTest(touch.position))
			{
				base.transform.Translate(0f, -0.25f, 0f);
			}
		}
	}

	public void Update()
	{
		// The center of mass is set 1.5 units below the body origin and reapplied every frame.
		base.rigidbody.centerOfMass = new Vector3(0f, -1.5f, 0f);
		// Drag grows with speed: at 30 units per second it is 30 / 150 = 0.2.
		base.rigidbody.drag = base.rigidbody.velocity.magnitude / 150f;
		if (controlSelect == 1)
		{
			// When speed is exactly 100, neither branch runs and the previous steer angle stays.
			if (speed > 100)
			{
				FrontLeftWheel.steerAngle = 10f * Input.acceleration.x;
				FrontRightWheel.steerAngle = 10f * Input.acceleration.x;
			}
			if (speed < 100)
			{
				FrontLeftWheel.steerAngle = 15f * Input.acceleration.x;
				FrontRightWheel.steerAngle = 15f * Input.acceleration.x;
			}
		}
		foreach (Touch touch in Input.touches)
		{
			// Only a stationary touch over a button turns its action on, but any touch ending
			// anywhere on screen turns it off, since the Ended branches do no hit test.
			if (touch.phase == TouchPhase.Stationary && gasButton.HitTest(touch.position))
			{
				motorInputTouch = 1;
			}
			else if (touch.phase == TouchPhase.Ended && gasButton != null)
			{
				motorInputTouch = 0;
			}
			if (touch.phase == TouchPhase.Stationary && brakeButton.HitTest(touch.position))
			{
				brakePower = 90f;
				BreakeLight.active = true;
			}
			else if (touch.phase == TouchPhase.Ended && brakeButton != null)
			{
				brakePower = 0f;
				BreakeLight.active = false;
			}
			if (touch.phase == TouchPhase.Stationary && controlSelect == 0 && leftTurnButton.HitTest(touch.position))
			{
				FrontLeftWheel.steerAngle = -20f;
				FrontRightWheel.steerAngle = -20f;
			}
			else if (touch.phase == TouchPhase.Ended && controlSelect == 0 && leftTurnButton != null)
			{
				FrontLeftWheel.steerAngle = 0f;
				FrontRightWheel.steerAngle = 0f;
			}
			if (touch.phase == TouchPhase.Stationary && controlSelect == 0 && rightTurnButton.HitTest(touch.position))
			{
				FrontLeftWheel.steerAngle = 20f;
				FrontRightWheel.steerAngle = 20f;
			}
			else if (touch.phase == TouchPhase.Ended && controlSelect == 0 && rightTurnButton != null)
			{
				FrontLeftWheel.steerAngle = 0f;
				FrontRightWheel.steerAngle = 0f;
			}
			if (touch.phase == TouchPhase.Stationary && reverseButton.HitTest(touch.position))
			{
				motorInputTouch = -1;
				// Outside this line, speed is read only by the tilt steering branch.
				speed = -30;
			}
			else if (touch.phase == TouchPhase.Ended && reverseButton != null)
			{
				motorInputTouch = 0;
			}
		}
		// For example, front wheels at 400 and 600 rpm in a ratio-3 gear give 500 × 3 = 1500.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2f * GearRatio[CurrentGear];
		ShiftGears();
		// Pitch rises from 1 with RPM: 1500 / 3000 + 1 = 1.5, and the clamp below caps it at 2
		// once RPM reaches MaxEngineRPM.
		base.audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1f;
		if (base.audio.pitch > 2f)
		{
			base.audio.pitch = 2f;
		}
		// Torque shrinks as the ratio grows and takes the sign of motorInputTouch: 230 / 2 = 115
		// forward, −115 in reverse and 0 with no input.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * motorInputTouch;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * motorInputTouch;
		// Only the rear wheels brake.
		BackRightWheel.brakeTorque = brakePower;
		BackLeftWheel.brakeTorque = brakePower;
		WheelHit hit;
		BackRightWheel.GetGroundHit(out hit);
		// The skid sound plays only while the rear right wheel's sideways slip exceeds 10 in
		// either direction.
		if (Mathf.Abs(hit.sidewaysSlip) > 10f)
		{
			skidAudio.enabled = true;
		}
		else
		{
			skidAudio.enabled = false;
		}
	}

	/// <summary>
	/// Changes gear only when RPM leaves the Min–Max band, testing each ratio against the front
	/// left wheel's RPM alone, and keeps the current gear if no ratio fits.
	/// </summary>
	public void ShiftGears()
	{
		int gear;
		if (EngineRPM >= MaxEngineRPM)
		{
			gear = CurrentGear;
			// The upshift search takes the lowest index whose RPM would fall under the maximum.
			for (int i = 0; i < GearRatio.Length; i++)
			{
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					gear = i;
					break;
				}
			}
			CurrentGear = gear;
		}
		if (EngineRPM <= MinEngineRPM)
		{
			gear = CurrentGear;
			// The downshift search runs from the last index down and takes the first whose RPM
			// would exceed the minimum.
			for (int j = GearRatio.Length - 1; j >= 0; j--)
			{
				if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
				{
					gear = j;
					break;
				}
			}
			CurrentGear = gear;
		}
	}
}

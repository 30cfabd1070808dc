using UnityEngine;

public class CameraRotation : MonoBehaviour
{

	public float moveSpeed = 0.5f;

	private Rigidbody thisRigidbody;
	private Transform camTransform;

	public float drag = 0.5f;
	public float terminalRotationSpeed = 25;
	public Vector3 MoveVector { get; set; }

	
	public VirtualJoystick JoyStick { get; set; }

	// Start is called before the first frame update
	void Start()
    {
		// Needs an active object named BGjoystick that carries a VirtualJoystick.
		JoyStick = GameObject.Find("BGjoystick").GetComponent(typeof(VirtualJoystick)) as VirtualJoystick;
	}


	// Update is called once per frame
	void Update()
	{
		// RotateWithView reads the MoveVector that PollInput just set, so these two lines must
		// stay in this order.
		MoveVector = PollInput();
		MoveVector = RotateWithView();
		Move();
		
	}




	void Move()
	{

		// The joystick vector is the rotation axis, and the camera turns moveSpeed degrees around
		// it each frame.
		GameObject.Find("IHAcamera").transform.RotateAround(GameObject.Find("IHAcamera").transform.position, MoveVector, moveSpeed);

	
	}
		
	
	

	Vector3 PollInput()
	{
		Vector3 direction = Vector3.zero;
        // The horizontal stick maps to z and the vertical stick to y.
        direction.z = JoyStick.Horizontal();
        direction.y = JoyStick.Vertical();
	
		// Caps diagonal input at length 1, e.g. (1,1) becomes about (0.71,0.71).
		if (direction.magnitude > 1)
		{
			direction.Normalize();
		}

		return direction;
	}

	
	Vector3 RotateWithView()
	{
		if (camTransform != null)
		{
			print("b");
			Vector3 direction = camTransform.TransformDirection(MoveVector);
			direction.Set(direction.x, 0, direction.z);
			return direction.normalized * MoveVector.magnitude;


		}

		else
		{
			print("a");
			// The first call only caches the camera and returns the input unrotated; later calls
			// flatten it to the horizontal plane.
			camTransform = GameObject.Find("IHAcamera").transform;
			return MoveVector;
		}


	}
}

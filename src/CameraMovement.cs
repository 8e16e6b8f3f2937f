using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CameraMovement : MonoBehaviour {

    public float MoveSpeed = 1.0f;
    public float RotateSpeed = 1.0f;

    private Transform Self;

    float MoveForward, MoveSideways, LookX, LookY;
    public float xMinLimit, xMaxLimit, yMinLimit, yMaxLimit, zMinLimit, zMaxLimit;

    // Use this for initialization
    void Start () {
        Self = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update ()
    {

        // Get player input
        // VERTICAL & HORIZONTAL == WASD / ARROW KEYS
        MoveForward = CrossPlatformInputManager.GetAxis("Vertical") * MoveSpeed;
        MoveSideways = CrossPlatformInputManager.GetAxis("Horizontal") * MoveSpeed;

        // Get the mouse input
        LookX = CrossPlatformInputManager.GetAxis("Mouse X") * RotateSpeed;
        LookY = CrossPlatformInputManager.GetAxis("Mouse Y") * RotateSpeed;

        // Update the movement & rotation
        MoveCamera(MoveForward, MoveSideways);
        RotateCamera(LookX, LookY);
    }

    #region Movement Calculations
    /// <summary>
    /// Moves relative to the camera's facing, then clamps the world position to the limit box. All
    /// six limits start at 0, so unless they are set the camera is held at the origin.
    /// </summary>
    void MoveCamera(float forward, float sideways)
    {
        // Coordinates for movement
        Self.Translate(sideways * Time.deltaTime, 0, forward * Time.deltaTime, Space.Self);

        // Position locking limits
        Self.position = new Vector3(
            Mathf.Clamp(Self.position.x, xMinLimit, xMaxLimit),
            Mathf.Clamp(Self.position.y, yMinLimit, yMaxLimit),
            Mathf.Clamp(Self.position.z, zMinLimit, zMaxLimit));
    }
    #endregion

    #region Rotation Calculations
    /// <summary>
    /// Yaw turns around world up and pitch around local right, which keeps the horizon level. Doing
    /// both in local space would build up roll.
    /// </summary>
    void RotateCamera(float x, float y)
    {
        // Rotate to given rotation speed
        Self.Rotate(0, (x * Time.deltaTime), 0, Space.World);
        Self.Rotate(-(y * Time.deltaTime), 0, 0, Space.Self);
    }
    #endregion
}

/*
 * Steers the player on each frame: the ship turns toward the direction of the camera ray through
 * the mouse, W, A, S and D push its Rigidbody along world z and x, and the left mouse button fires
 * bulletShot. Turning is either instant or limited by rotationSpeed, after which the x angle is
 * pinned at 90 degrees. Firing is gated by shotDelay, which a coroutine sets back to 0 0.3 seconds
 * after each shot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class PlayerBehaviour : MonoBehaviour
{
    public float playerSpeed;
    float currentSpeed;
    private Vector3 mouseWorldPosition;
    public Transform mouseScreenPosition;
    [Tooltip("If rotationSpeed == 0.5, then it takes 2 seconds to spin 180 degrees")]
    [SerializeField, Range(0f, 10f)]
    private float rotationSpeed = 5;
    
    public float shotDelay;
    public float distance;
    public float speed;
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    public GameObject bulletShot;
    public Rigidbody bullet;
    public Rigidbody rb;
    public Transform target;

    [Tooltip("If isInstant == true, then rotationalSpeed == Infinity")]
    [SerializeField] private bool isInstant;
    private Camera _camera;
    public List<KeyCode> upButton;
    public List<KeyCode> downButton;
    public List<KeyCode> leftButton;
    public List<KeyCode> rightButton;

    private Vector3 lastMovement;

    // Start is called before the first frame update
    void Start()
    {
        _camera = Camera.main;
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {

        Vector3 mousePos = Input.mousePosition;

        var ray = _camera.ScreenPointToRay(Input.mousePosition);
        // The target is the ray's own direction from the camera, not the vector from the ship to
        // the cursor.
        Quaternion toRotation = Quaternion.LookRotation(ray.direction);

        if (isInstant)
        {
            transform.rotation = toRotation;
        }
        else
        {
            Quaternion fromRotation = transform.rotation;
            float toRotationAngle = Quaternion.Angle(fromRotation, toRotation);

            // A zero angle would divide by zero in the Slerp step, so that case sets the rotation
            // directly.
            if (toRotationAngle > 0)
            {
                // The fraction is this frame's allowed step divided by the remaining angle, so the
                // turn runs at rotationSpeed * 180 degrees per second; for example, 5 at 0.02 s
                // per frame allows 18 degrees, which closes half of a 36-degree gap. Slerp clamps
                // fractions above 1, so a small gap snaps shut.
                transform.rotation = Quaternion.Slerp(fromRotation, toRotation, rotationSpeed * 180 * Time.deltaTime / toRotationAngle);
            }
            else
            {
                transform.rotation = toRotation;
            }
            // Only the smoothed path pins the x angle to 90, and it keeps the y and z angles.
            transform.rotation = Quaternion.Euler(new Vector3(90, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z));
        }

        Movement();

        if(Input.GetMouseButtonDown(0))
        {
            // shotDelay acts as a cooldown flag: any nonzero value blocks firing until delayReset
            // sets it back to 0.
            if (shotDelay == 0)
            {
                shotDelay = 1f;
                Instantiate(bulletShot, transform.position - transform.up * distance, transform.rotation);
                StartCoroutine(delayReset());
            }
        }

        mousePos.x = Mathf.Clamp(mousePos.x, minX, maxX);
        mousePos.y = Mathf.Clamp(mousePos.y, minY, maxY);
    }

    private void Movement()
    {
        // Each held key adds playerSpeed to the velocity on every frame, so speed builds up while
        // the key is held; opposite keys cancel, and W with D adds to both z and x.
        if(Input.GetKey(KeyCode.W))
        {
            Cursor.visible = true;
            Vector3 upMovement = new Vector3(0f, 0f, 1f);
            rb.AddForce(upMovement.normalized * playerSpeed, ForceMode.VelocityChange);
        }
        if(Input.GetKey(KeyCode.S))
        {
            Cursor.visible = true;
            Vector3 downMovement = new Vector3(0f, 0f, -1f);
            rb.AddForce(downMovement.normalized * playerSpeed, ForceMode.VelocityChange);
        }
        if(Input.GetKey(KeyCode.A))
        {
            Cursor.visible = true;
            Vector3 leftMovement = new Vector3(-1f, 0f, 0f);
            rb.AddForce(leftMovement.normalized * playerSpeed, ForceMode.VelocityChange);
        }
        if(Input.GetKey(KeyCode.D))
        {
            Cursor.visible = true;
            Vector3 rightMovement = new Vector3(1f, 0f, 0f);
            rb.AddForce(rightMovement.normalized * playerSpeed, ForceMode.VelocityChange);
        }
    }

    /// <summary>
    /// Returns movement if any key in the list is held, and zero for an empty list.
    /// </summary>
    private Vector3 MoveIfPressed(List<KeyCode> keyList, Vector3 movement)
    {
        foreach(KeyCode key in keyList)
        {
            if(Input.GetKey(key))
                return movement;
        }
        return Vector3.zero;
    }

    private IEnumerator delayReset()
    {
        yield return new WaitForSeconds(0.3f);
        shotDelay = 0f;
    }

}

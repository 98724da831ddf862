/*
 * Each frame turns this object toward the camera ray through the mouse cursor, snapping when
 * isInstant is set and otherwise turning at a capped rate, after which only the yaw is kept and
 * pitch is fixed at 90 degrees.
 */
using UnityEngine;

public class CrossHairFollow : MonoBehaviour
{

    [SerializeField, Range(0, 10)]
    private float rotationSpeed = 5f;

    private Camera _camera;

    private bool isInstant;

    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    private void Start()
    {
        _camera = Camera.main;
    }
    private void Update()
    {
        Vector2 mouseLoc = Input.mousePosition;
        Ray ray = _camera.ScreenPointToRay(Input.mousePosition);
        Quaternion toRotation = Quaternion.LookRotation(ray.direction);

        if (isInstant)
        {
            transform.rotation = toRotation;
        }

        else
        {
            Quaternion fromRotation = transform.rotation;
            float toRotationAngle = Quaternion.Angle(fromRotation, toRotation);

            // Slerp clamps its factor to 1, so with 10 degrees left and a 15 degree step the
            // factor is 1.5 and the turn lands exactly; the zero test avoids dividing by zero.
            if (toRotationAngle > 0f)
            {
                // Dividing by the remaining angle makes each step a fixed number of degrees:
                // speed 5 gives 900 degrees per second, about 15 per frame at 60 fps.
                transform.rotation = Quaternion
                    .Slerp(fromRotation, toRotation, rotationSpeed * 180f * Time.deltaTime / toRotationAngle);
            }

            else
            {
                transform.rotation = toRotation;
            }

            transform.rotation = Quaternion.Euler(90f, transform.rotation.eulerAngles.y, 0f);
        }

        mouseLoc.x = Mathf.Clamp(mouseLoc.x, minX, maxX);
        mouseLoc.y = Mathf.Clamp(mouseLoc.y, minY, maxY);
    }
}

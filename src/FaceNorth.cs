/*
 * Each frame forces the X rotation to 90 degrees while keeping the current Y and Z angles.
 */
using UnityEngine;

public class FaceNorth : MonoBehaviour
{

    public Transform camera;

    void Start()
    {

    }

    void Update()
    {
        Vector2 mouseLoc = Input.mousePosition;

        this.transform.rotation = Quaternion.Euler(90, this.transform.rotation.eulerAngles.y, this.transform.rotation.eulerAngles.z);

    }
}

using UnityEngine;

public class CameraFollower : MonoBehaviour
{
    public Transform target;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Tracks the target on x and z while the camera keeps its own height.
        transform.position = new Vector3(target.position.x, transform.position.y, target.position.z);
    }
}

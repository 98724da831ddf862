using UnityEngine;

/// <summary>
/// Homing mine: pushes toward the player while within distanceToStop.
/// </summary>
public class FollowPlayer : MonoBehaviour
{
    public Transform playerToFollow;
    public Rigidbody homingMine;

    public float speed;

    public float distanceToStop;

    Vector3 direction;


    // Start is called before the first frame update
    void Start()
    {
        homingMine = GetComponent<Rigidbody>();
    }

    // FixedUpdate runs on physics ticks, so the push does not depend on the frame rate
    void FixedUpdate()
    {
        // Outside the range no force is added, but the Rigidbody keeps any speed it already has.
        if (Vector3.Distance(transform.position, playerToFollow.position) < distanceToStop)
        {
            direction = playerToFollow.position - transform.position;
            // A steady force keeps accelerating the mine unless drag holds it back.
            homingMine.AddForce(direction.normalized * speed, ForceMode.Force);
        }
    }
}

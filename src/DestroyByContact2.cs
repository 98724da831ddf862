/*
 * When a collider enters this trigger and is either playerToDestroy or tagged Bullet, spawns
 * instantiator at this object's position and rotation and destroys this object; a Bullet hit also
 * destroys toDestroyElse1.
 */
using UnityEngine;

public class DestroyByContact2 : MonoBehaviour
{

    public GameObject playerToDestroy;
    public GameObject bulletsToDestroy;
    public GameObject enemyToDestroy1;
    public GameObject enemyToDestroy2;
    public GameObject toDestroyElse1;
    public GameObject instantiator;

    public Rigidbody bullet;

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject == playerToDestroy)
        {
            Instantiate(instantiator, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "Bullet")
        {
            Instantiate(instantiator, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(toDestroyElse1);
            Destroy(gameObject);
        }
    }
}

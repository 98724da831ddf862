/*
 * Drives an enemy that closes in on the player from mid range and circles the player once near,
 * firing on a random cooldown. It destroys itself on touching a "Bullet"-tagged trigger. Update
 * picks one of two distance bands each frame, and shotDelay acts as a 0/1 flag that the delayReset
 * coroutine clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyControl2 : MonoBehaviour
{
    public Transform playerToFollow;
    public Rigidbody enemy;
    public GameObject instantiator;

    public float speed;


    public float distanceToStop;
    public float distanceToKeep;

    public Transform bulletShot;
    public float shotDelay;

    public float delayMin;
    public float delayMax;
    public float distance;

    Vector3 direction;
    void Start()
    {
        enemy = GetComponent<Rigidbody>();
    }

    void Update()
    {
        // Chase band is farther than distanceToKeep but nearer than distanceToStop. Beyond
        // distanceToStop, or at exactly distanceToKeep, neither branch runs and the enemy holds
        // still.
        if (Vector3.Distance(transform.position, playerToFollow.position) < distanceToStop && Vector3.Distance(transform.position, playerToFollow.position) > distanceToKeep)
        {
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, playerToFollow.position, step);
            transform.LookAt(playerToFollow);
            // LookAt aims local forward at the player, then the extra 90° turn about world X tilts
            // the model after that aim.
            enemy.transform.Rotate(90, 0, 0, Space.World);
        }

        else if (Vector3.Distance(transform.position, playerToFollow.position) < distanceToKeep)
        {
            transform.LookAt(playerToFollow);
            // Orbits the player about world up at speed*50 degrees per second, so speed 2 gives
            // 100° per second.
            transform.RotateAround(playerToFollow.transform.position, Vector3.up, speed * 50 * Time.deltaTime);
            transform.LookAt(playerToFollow);
            enemy.transform.Rotate(90, 0, 0, Space.World);

            // Setting the flag to 1 blocks more shots until delayReset clears it after a random
            // wait between delayMin and delayMax.
            if (shotDelay == 0)
            {
                shotDelay = 1;
                Instantiate(bulletShot, transform.position - (transform.up * distance), enemy.rotation);
                StartCoroutine(delayReset());
            }
        }
    }

    void OnTriggerEnter(Collider collision)
    {

        if (collision.gameObject.tag == "Bullet")
        {

            Instantiate(instantiator, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(this.gameObject);
        }
    }

    IEnumerator delayReset()
    {
        yield return new WaitForSeconds(Random.Range(delayMin, delayMax));
        shotDelay = 0;
    }
}

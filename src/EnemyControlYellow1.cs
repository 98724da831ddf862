/*
 * Drives an enemy that heads straight at the player once within distanceToKeep and fires while
 * within distanceToShoot, on a random cooldown. It destroys itself, leaving an instantiator copy,
 * on touching a trigger tagged Bullet, Player or Obstacle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyControlYellow1 : MonoBehaviour
{
    public Transform playerToFollow;
    public Rigidbody enemy;
    public GameObject instantiator;

    public float speed;

    public float distanceToShoot;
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
        // Beyond distanceToKeep the enemy does nothing; inside it, it keeps advancing with no
        // stopping distance.
        if (Vector3.Distance(transform.position, playerToFollow.position) < distanceToKeep)
        {
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, playerToFollow.position, step);
            transform.LookAt(playerToFollow);
            enemy.transform.Rotate(90, 0, 0, Space.World);

            // Firing needs both the cleared flag and the shorter range, measured after this
            // frame's move.
            if (shotDelay == 0 && Vector3.Distance(transform.position, playerToFollow.position) < distanceToShoot)
            {
                shotDelay = 1;
                Instantiate(bulletShot, transform.position - (transform.up * distance), enemy.rotation);
                StartCoroutine(delayReset());
            }
        }
    }

    void OnTriggerEnter(Collider collision)
    {

        if (collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Player" || collision.gameObject.tag == "Obstacle")
        {
            Instantiate(instantiator, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(this.gameObject);
        }
    }

    IEnumerator delayReset()
    {
        // Random.Range on floats can return either end, so the cooldown lies anywhere from
        // delayMin to delayMax inclusive.
        yield return new WaitForSeconds(Random.Range(delayMin, delayMax));
        shotDelay = 0;
    }

}

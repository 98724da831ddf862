/*
 * Turret that faces the player while within distanceToKeep and fires bulletShot when the player is
 * closer than 1.9 units, then waits a random delay before it can fire again; a Bullet entering its
 * trigger spawns the instantiator prefab and destroys the turret.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TurretControl : MonoBehaviour

{

    public Transform playerToFollow;
    public Rigidbody enemy;

    public GameObject instantiator;
    public float distanceToKeep;
    public Transform bulletShot;

    public float shotDelay;
    public float delayMin;
    public float delayMax;

    public float distance;
    
    private Vector3 direction;


    void Start()
    {
        enemy = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (Vector3.Distance(transform.position, playerToFollow.position) < distanceToKeep)
        {
            transform.LookAt(playerToFollow);
            enemy.transform.Rotate(90, 0, 0, Space.Self);

            // shotDelay works as a flag: 1 blocks firing until delayReset sets it back to 0.
            if (shotDelay == 0 && Vector3.Distance(transform.position, playerToFollow.position) < 1.9f)
            {
                shotDelay = 1;
                Instantiate(bulletShot, transform.position - transform.up * distance, enemy.rotation);
                StartCoroutine(delayReset());
            }

        }
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Bullet")
        {
            Instantiate(instantiator, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(gameObject);
        }
    }

    IEnumerator delayReset()
    {
        // With floats Random.Range can return any value from delayMin to delayMax, for example any
        // wait from 1 to 3 seconds.
        yield return new WaitForSeconds(Random.Range(delayMin, delayMax));
        shotDelay = 0;
    }
}

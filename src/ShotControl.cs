/*
 * Launches a player bullet along the shoot-stick direction, read once at start, at
 * projectileSpeed. It removes itself after three seconds, or on touching anything tagged Obstacle
 * or Enemy, spawning instantiator where it hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShotControl : MonoBehaviour
{

    public float projectileSpeed;

    public GameObject instantiator;



    void Start()
    {
        // Normalizing makes a half tilt as fast as a full one; with both axes at 0 the vector
        // stays zero and the bullet stays put.
        GetComponent<Rigidbody>().velocity = new Vector3(Input.GetAxis("xShoot"), 0, Input.GetAxis("yShoot")).normalized * projectileSpeed;

        StartCoroutine(Destruction());

    }

    private void Update()
    {

    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Obstacle")
        {
            GetComponent<Rigidbody>().velocity = new Vector3(-0.1f, 0, -0.1f);
            Destroy(this.gameObject);
            // Destroy is deferred to the end of the frame, so this object's transform is still
            // valid for the spawn.
            Instantiate(instantiator, gameObject.transform.position, gameObject.transform.rotation);
        }

        if (collision.gameObject.tag == "Enemy")
        {
            Destroy(this.gameObject);
            Instantiate(instantiator, gameObject.transform.position, gameObject.transform.rotation);
        }
    }

    IEnumerator Destruction()
    {
        yield return new WaitForSeconds(3);
        Destroy(this.gameObject);

    }


}

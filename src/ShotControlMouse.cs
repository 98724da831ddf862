/*
 * Moves a bullet 0.1 units along its own up axis each rendered frame. It removes itself after
 * three seconds, or on touching an Obstacle- or Enemy-tagged trigger, spawning instantiator there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShotControlMouse : MonoBehaviour
{

    public float projectileSpeed;

    public GameObject instantiator;

    public float speed;
    public Rigidbody rb;

    void Start()
    {
        rb = GetComponent<Rigidbody>();

        StartCoroutine(Destruction());

    }

    private void Update()
    {
        // The step is per frame, not per second, so speed follows the frame rate: 60 fps gives 6
        // units per second.
        transform.Translate(new Vector3(0, 0.1f, 0));
    }

        void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Obstacle")
        {
            GetComponent<Rigidbody>().velocity = new Vector3(-0.1f, 0, -0.1f);
            Destroy(this.gameObject);
            // Destroy only takes effect when the frame ends, so this object's position and
            // rotation can still be read here.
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

/*
 * Moves an enemy bullet along its own up axis at a speed set once at start. It removes itself
 * after six seconds, or on touching anything tagged Obstacle or Player, in which case it leaves an
 * instantiator copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyShotControl : MonoBehaviour
{
    public float projectileSpeed;
    public Rigidbody shot;
    public GameObject playerToDestroy;
    public GameObject instantiator;
    public GameObject toDestroyElse1;

    // Start is called before the first frame update
    void Start()
    {
        // Velocity is set once and physics carries it from here; projectileSpeed 10 covers 60
        // units over the six second life if unchanged.
        GetComponent<Rigidbody>().velocity = transform.up * projectileSpeed;
        StartCoroutine(Destruction());
    }


    void Update()
    {

    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Obstacle")
        {
            Instantiate(instantiator, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(this.gameObject);
        }

        if (collision.gameObject.tag == "Player")
        {
            Instantiate(instantiator, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(this.gameObject);
        }

    }


    IEnumerator Destruction()
    {
        // If a hit destroys the object first, this coroutine ends with it.
        yield return new WaitForSeconds(6);
        Destroy(this.gameObject);

    }
}

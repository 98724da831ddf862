/*
 * Points this object at one of four targets chosen by the score on the object tagged
 * GameController, and destroys this object once that score reaches 4. On each frame the matching
 * branch re-aims it and also spins target 90 degrees about its own x axis. Scores 0 to 3 select
 * target1 to target4, and any other value leaves the arrow untouched.
 */
using UnityEngine;

public class DirectionArrow4Ship : MonoBehaviour
{
    public Transform target;
    public Transform target1;
    public Transform target2;
    public Transform target3;
    public Transform target4;
    public GameObject scoreGiver;
    public int score;

    void Start ()
    {
        // Looked up once here, and every Update reads the score through it, so an object with that
        // tag must exist when Start runs.
        scoreGiver = GameObject.FindWithTag("GameController");
    } 

    void Update()
    {
        if(scoreGiver.GetComponent<GameController>().score == 0)
        {
            transform.LookAt(target1);
            target.transform.Rotate(90, 0, 0, Space.Self);
        }

        if(scoreGiver.GetComponent<GameController>().score == 1)
        {
            transform.LookAt(target2);
            target.transform.Rotate(90, 0, 0, Space.Self);
        }

        if(scoreGiver.GetComponent<GameController>().score == 2)
        {
            transform.LookAt(target3);
            target.transform.Rotate(90, 0, 0, Space.Self);
        }

        if(scoreGiver.GetComponent<GameController>().score == 3)
        {
            transform.LookAt(target4);
            target.transform.Rotate(90, 0, 0, Space.Self);
        }

        if(scoreGiver.GetComponent<GameController>().score == 4)
        {
            Destroy(gameObject);
        }
    }
}

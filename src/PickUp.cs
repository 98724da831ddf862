/*
 * Collectible: when an object tagged Player enters its trigger, it adds scoreValue to the
 * GameController's score, spawns the instantiator prefab at its own position and rotation, and
 * destroys itself.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
    private GameController gameController;
    public int scoreValue;
    public GameObject player;
    public GameObject instantiator;

    // Start is called before the first frame update
    void Start()
    {
        // The controller is looked up once here and cached for the trigger handler.
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if(gameControllerObject!=null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        else
        {
            Debug.Log("Cannot find 'GameController' script");
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            gameController.AddScore(scoreValue);
            Instantiate(instantiator, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}

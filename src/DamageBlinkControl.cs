/*
 * Keeps this object on the player's position and rotation while GameController health is above
 * zero, and destroys it when health reaches zero or one second after Start, whichever comes first.
 */
using System.Collections;
using UnityEngine;

public class DamageBlinkControl : MonoBehaviour
{
    public GameObject player;
    public GameController gameController;
    public int life;
    // Start is called before the first frame update
    void Start()
    {
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        else
        {
            Debug.Log("Cannot find 'GameController' script");
        }

        player = GameObject.FindGameObjectWithTag("Player");
        // The one-second coroutine caps this object's life even while health stays positive.
        StartCoroutine(Damage());
    }

    // Update is called once per frame
    void Update()
    {
        // Health is read every frame, so reaching zero ends the object in that same frame.
        life = gameController.health;
        if (life > 0)
        {
            transform.position = player.transform.position;
            transform.rotation = player.transform.rotation;
        }

        else
        {
            Destroy(gameObject);
        }
    }


    IEnumerator Damage()
    {
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
    }
}

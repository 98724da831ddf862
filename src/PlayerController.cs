/*
 * Runs the player ship each physics tick: reads four input axes, pushes the rigidbody, turns the
 * ship toward the stick, hands control back to the PlayerBehaviour component when the mouse moves,
 * keeps the ship inside boundary and spawns shots on a 0.3 second cooldown. Trigger contacts with
 * enemy bullets, obstacles or enemies knock the ship back; unless invincible is set they also call
 * the GameController, spawn instantiator2, play the AudioSource and start FlashSprite, which holds
 * invincible true for recoveryTime seconds. Start must run first so rb, gameController and
 * audioData are set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public Transform lookTarget;
    public float speed;
    public float repelSpeed;
    public float recoveryTime;
    public bool invincible = false;
    private Quaternion _lastRotation;
    public Animator animator;
    public float xFire;
    public float yFire;
    public float xMove;
    public float yMove;
    public Transform bulletShot;
    public Transform damageSource;
    public Transform player;
    public Transform child;
    public float shotDelay;
    public float distance;
    public int health;
    public bool alive;
    public Rigidbody rb;
    public Boundary boundary;
    public GameObject instantiator;
    public GameObject instantiator2;
    public GameObject crosshair;
    public Sprite inCaseOfDamage;
    public Sprite inCaseOfDamage2;
    GameController gameController;
    AudioSource audioData;



    void Start()
    {
        alive = true;
        rb = GetComponent<Rigidbody>();
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");


        // If no object carries the tag, gameController stays null and only a log line is written.
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        else
        {
            Debug.Log("Cannot find 'GameController' script");
        }


        audioData = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        xMove = Input.GetAxis("xMove");
        yMove = Input.GetAxis("yMove");
        xFire = Input.GetAxis("xShoot");
        yFire = Input.GetAxis("yShoot");

        // Atan2(x, y) gives the stick heading in degrees clockwise from +z: x 1, y 0 gives 90; x
        // 0, y -1 gives 180.
        float angle = Mathf.Atan2(xMove, yMove) * Mathf.Rad2Deg;

        PlayerBehaviour mouseRotation = GetComponent<PlayerBehaviour>();

        // Dead zone of 0.1 on each axis keeps stick drift from hiding the cursor or turning the
        // ship.
        if (xMove < -0.1f || xMove > 0.1f || yMove < -0.1f || yMove > 0.1f)
        {
            Cursor.visible = false;
            mouseRotation.enabled = false;

            Vector3 move = new Vector3(xMove, 0, yMove);

            // VelocityChange adds speed to the velocity each tick regardless of mass, and
            // normalizing makes a half tilt push as hard as a full one.
            rb.AddForce(move.normalized * speed, ForceMode.VelocityChange);

            Vector3 eulerLook = new Vector3(90, 0, -angle);

            // A factor of 0.1 covers a tenth of the remaining turn each tick, so the heading eases
            // in instead of snapping.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(eulerLook), 0.1f);

        }

        if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
        {
            Cursor.visible = true;
            mouseRotation.enabled = true;
        }

        // Runs after the push, forcing y to 0 and clamping x and z into boundary every tick.
        rb.position = new Vector3
        (
        Mathf.Clamp(rb.position.x, boundary.xMin, boundary.xMax),
        0.0f,
        Mathf.Clamp(rb.position.z, boundary.zMin, boundary.zMax)
        );


        // The sum of both move magnitudes, so the value ranges from 0 to 2.
        animator.SetFloat("Speed", Mathf.Abs(yMove) + Mathf.Abs(xMove));




        // Both fire axes share shotDelay, so holding both still gives one shot per cooldown; 0.2
        // is the dead zone.
        if (xFire > 0.2 || xFire < -0.2)
        {
            if (shotDelay == 0)
            {
                shotDelay = 1;
                // Spawned distance units along the ship's negative up axis, with the prefab's own
                // rotation rather than the ship's.
                Instantiate(bulletShot, transform.position - (transform.up * distance), bulletShot.rotation);
                StartCoroutine(delayReset());
            }

        }

        if (yFire > 0.2 || yFire < -0.2)
        {
            if (shotDelay == 0)
            {
                shotDelay = 1;
                Instantiate(bulletShot, transform.position - (transform.up * distance), bulletShot.rotation);
                StartCoroutine(delayReset());
            }
        }

        // The ship's roll in degrees; at its pitch of 90 the heading lies in yaw, so the child keeps
        // facing north.
        child.transform.rotation = Quaternion.Euler(90, 0, -transform.rotation.eulerAngles.z);


    }



    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "EnemyBullet")
        {
            if (invincible == false)
            {
                damageSource = collision.gameObject.transform;
                gameController._DoSubtract();
                // The Vector2 becomes a Vector3 with z 0: x gets the x gap from the source times
                // repelSpeed, y gets the old z velocity. Ship at x 3, bullet at x 1, repelSpeed 5
                // gives x velocity 10.
                rb.velocity = new Vector2((transform.position.x - damageSource.position.x) * repelSpeed, rb.velocity.z);
                Instantiate(instantiator2, player.transform.position, player.transform.rotation);
                audioData.Play(0);
                // While this window runs, further hits only apply knockback.
                StartCoroutine(FlashSprite(damageSource));
            }
            else
            {
                damageSource = collision.gameObject.transform;
                rb.velocity = new Vector2((transform.position.x - damageSource.position.x) * repelSpeed, rb.velocity.z);
            }
        }

        else if (collision.gameObject.tag == "Obstacle")
        {
            if (invincible == false)
            {
                damageSource = collision.gameObject.transform;
                gameController._DoSubtract();
                rb.velocity = new Vector2((transform.position.x - damageSource.position.x) * repelSpeed, rb.velocity.z);
                Instantiate(instantiator2, player.transform.position, player.transform.rotation);
                audioData.Play(0);
                StartCoroutine(FlashSprite(damageSource));
            }
            else
            {
                damageSource = collision.gameObject.transform;
                rb.velocity = new Vector2((transform.position.x - damageSource.position.x) * repelSpeed, rb.velocity.z);
            }
        }

        else if (collision.gameObject.tag == "Enemy")
        {
            if (invincible == false)
            {
                damageSource = collision.gameObject.transform;
                gameController._DoSubtract();
                rb.velocity = new Vector2((transform.position.x - damageSource.position.x) * repelSpeed, rb.velocity.z);
                // Unlike the other two cases, the effect is parented to player, so it moves with
                // the ship.
                Instantiate(instantiator2, player.transform.position, player.transform.rotation, player);
                audioData.Play(0);
                StartCoroutine(FlashSprite(damageSource));
            }
            else
            {
                damageSource = collision.gameObject.transform;
                rb.velocity = new Vector2((transform.position.x - damageSource.position.x) * repelSpeed, rb.velocity.z);
            }
        }
    }



    /// <summary>
    /// Starts the invincibility window without calling the GameController; does nothing if already
    /// invincible.
    /// </summary>
    public void Damaged(Transform damageSource)
    {
        if (invincible == false)
        {
            StartCoroutine(FlashSprite(damageSource));
        }
    }

    private IEnumerator FlashSprite(Transform damageSource)
    {
        invincible = true;

        // Only one window runs at a time, since every caller checks invincible before starting it.
        yield return new WaitForSeconds(recoveryTime);

        invincible = false;
    }

    IEnumerator delayReset()
    {
        // A fixed 0.3 second cooldown allows about three shots per second while a fire axis is
        // held.
        yield return new WaitForSeconds(0.3f);
        shotDelay = 0;
    }
}

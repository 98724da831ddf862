/*
 * Holds the level's score and health and drives its two endings: at score 4 it fades to the
 * Epilogue scene, and at health 0 it replaces the player with the instantiator prefab and fades to
 * the Gameover scene. Start turns off the player's PlayerController and PlayerBehaviour and
 * reveals canvasObject after canvasDelay seconds. Each ending takes two timed steps: a Transitor
 * coroutine shows a fade object and sets switchLevel after one second, and then Update starts the
 * Switch coroutine that loads the scene two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class GameController : MonoBehaviour
{
    public int score;
    public int health;
    /// <summary>
    /// Goes from 0 to 1 when CanvasAppear finishes, and while it is 1 Update reactivates
    /// canvasObject on every frame.
    /// </summary>
    public int canvasActivate;
    public float canvasDelay;
    public GameObject instantiator;
    public GameObject player;
    public GameObject canvasObject;
    /// <summary>
    /// Value 1 starts the victory transition and 2 starts the defeat one; EndGame2 and EndGame set
    /// these values after one second.
    /// </summary>
    public int endOfGame;
    public GameObject transition;
    public float bValue;
    public float aTime;
    public GameObject fadeOut;
    public GameObject fadeOut2;
    public Transform parent;

    public Texture2D cursorTexture;
    public CursorMode cursorMode;
    public Vector2 hotSpot = Vector2.zero;
    int switchLevel;
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    CursorLockMode wantedMode;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
        score = 0;
        canvasActivate = 0;
        endOfGame = 0;
        player = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine(CanvasAppear());
        player.GetComponent<PlayerController>().enabled = false; 
        player.GetComponent<PlayerBehaviour>().enabled = false; 
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos = Input.mousePosition;

        // This is checked on every frame, so while score stays 4 a new Transitor starts on each
        // frame; each one sets the same fields a second later, and the first Switch1 to finish
        // loads the scene.
        if(score == 4)
        {
            Cursor.visible = false;
            StartCoroutine(Transitor());
            
        }
        else if (health == 0 && player != null)
        {
            Cursor.visible = false;
            // Runs once: after Destroy the player reference compares as null, so later frames
            // skip this branch.
            Instantiate(instantiator, player.transform.position, player.transform.rotation);
            Destroy(player);
            StartCoroutine(Transitor2());
        }
        if(canvasActivate == 1)
        {
            canvasObject.SetActive(true);
        }
        if(endOfGame == 1)
        {
            StartCoroutine(Transitor());
        }
        if(endOfGame == 2)
        {
            StartCoroutine(Transitor2());
        }

        if(switchLevel == 1)
        {
            StartCoroutine(Switch1());
        }
        if(switchLevel == 2)
        {
            StartCoroutine(Switch2());
        }

        mousePos.x = Mathf.Clamp (mousePos.x, minX, maxX);
        mousePos.y = Mathf.Clamp (mousePos.y, minY, maxY);
    }

    /// <summary>
    /// Only an exact total of 4 starts the win path; starting from 0, four calls with 1 reach it.
    /// </summary>
    public void AddScore(int newScoreValue)
    {
        score += newScoreValue;
    }

    public void _DoSubtract()
    {
        health--;
    }

    public void MakeActive()
    {
        canvasObject.SetActive(true);
    }

    private IEnumerator EndGame()
    {
        yield return new WaitForSeconds(1f);
        endOfGame = 2;
    }

     private IEnumerator EndGame2()
    {
        yield return new WaitForSeconds(1f);
        endOfGame = 1;
    }

    private IEnumerator CanvasAppear()
    {
        yield return new WaitForSeconds(canvasDelay);
        canvasActivate = 1;
    }

     /// <summary>
     /// Lerps the transition renderer's alpha toward bValue one step per frame, with RGB set to
     /// white; t grows by deltaTime / aTime, so aTime 2 at 60 fps takes about 120 frames.
     /// </summary>
     IEnumerator FadeTo2(float bValue, float aTime)
     {
     float alpha = transition.GetComponent<Renderer>().material.color.a;

     for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
     {
         Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, bValue, t));
         transition.GetComponent<Renderer>().material.color = newColor;


         //Forces unity to wait until the next frame
         yield return null;
     }
     }

     private IEnumerator FadeOut()
     {
        yield return new WaitForSeconds(1f);
        Instantiate(fadeOut, parent);
     }

     private IEnumerator Transitor()
     {
         yield return new WaitForSeconds(1f);
         fadeOut.SetActive(true);
         canvasObject.SetActive(false);
         switchLevel = 1;
     }

     private IEnumerator Transitor2()
     {
         yield return new WaitForSeconds(1f);
         fadeOut2.SetActive(true);
         canvasObject.SetActive(false);
         switchLevel = 2;
     }

     private IEnumerator Switch1()
     {
         yield return new WaitForSeconds(2f);
         SceneManager.LoadScene("Epilogue");
     }

     private IEnumerator Switch2()
     {
         yield return new WaitForSeconds(2f);
         SceneManager.LoadScene("Gameover");
     }

      /// <summary>
      /// Unity calls these when the pointer crosses this object's collider; entering shows
      /// cursorTexture with hotSpot as its click point, and leaving restores the default cursor.
      /// </summary>
      void OnMouseEnter()
     {
         Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
     }

     void OnMouseExit()
     {
         Cursor.SetCursor(null, Vector2.zero, cursorMode);
     }

      private IEnumerator PauseWait()
    {
        yield return new WaitForSeconds(0.5f);
        yield return null;
    }


}

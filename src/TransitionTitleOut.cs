/*
 * Fades this object's material from transparent to white at alpha aValue over aTime seconds, and
 * two seconds after start loads "Level", whether or not the fade is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransitionTitleOut : MonoBehaviour
{
    SpriteRenderer sprite;
    public float aValue;
    public float aTime;
    private float alpha;
    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();

        alpha = 0;

        StartCoroutine(FadeTo(aValue, aTime));
        StartCoroutine(EndIntro());
    }

    IEnumerator FadeTo(float aValue, float aTime)
    {
        float t = 0f;

        // t grows by deltaTime/aTime after each frame: aTime 1 at 60 fps adds about 0.017, so
        // about 60 frames.
        while (t < 1.0f)
        {
            Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, aValue, t));
            gameObject.GetComponent<Renderer>().material.color = newColor;
            yield return null;
            t += Time.deltaTime / aTime;
        }
        // The last loop step stops short of t 1, so the exact target is set here.
        gameObject.GetComponent<Renderer>().material.color = new Color(1, 1, 1, aValue);
    }

    IEnumerator EndIntro()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Level");
    }
}

/*
 * Fades this object's material from its current alpha to aValue over aTime seconds, with color
 * forced to white, and destroys the object three seconds after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransitionL1In : MonoBehaviour
{
    SpriteRenderer sprite;
    public float aValue;
    public float aTime;
    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();

        StartCoroutine(FadeTo(aValue, aTime));
        StartCoroutine(DestroyThis());
    }

    IEnumerator FadeTo(float aValue, float aTime)
    {
        // Starting from the material's own alpha lets the fade run either way, e.g. 1 down to 0 to
        // reveal the scene.
        float alpha = transform.GetComponent<Renderer>().material.color.a;

        float t = 0f;

        while (t < 1f)
        {
            Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, aValue, t));
            gameObject.GetComponent<Renderer>().material.color = newColor;
            yield return null;
            t += Time.deltaTime / aTime;
        }
        // The last loop step stops short of t 1, so the exact target is set here.
        gameObject.GetComponent<Renderer>().material.color = new Color(1, 1, 1, aValue);
    }

    IEnumerator DestroyThis()
    {
        yield return new WaitForSeconds(3);
        Destroy(this.gameObject);

    }
}

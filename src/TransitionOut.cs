using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TransitionOut : MonoBehaviour
{
    // Start is called before the first frame update
    private SpriteRenderer sprite;
    public float aValue;
    public float aTime;


    private void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        // Alpha starts at 0 so the fade always begins fully transparent, whatever the material
        // held.
        Color objColor = new Color(1, 1, 1, 0);
        gameObject.GetComponent<Renderer>().material.color = objColor;
        StartCoroutine(FadeTo(aValue, aTime));
    }
    IEnumerator FadeTo(float aValue, float aTime)
    {
        float alpha = gameObject.GetComponent<Renderer>().material.color.a;
        // t advances by deltaTime/aTime, so the fade spans about aTime seconds; with aTime 2 at 60
        // fps each step adds about 0.008.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
        {
            Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, aValue, t));
            gameObject.GetComponent<Renderer>().material.color = newColor;
            yield return null;
        }
        gameObject.GetComponent<Renderer>().material.color = new Color(1, 1, 1, aValue);

    }
}

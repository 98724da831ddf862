using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Removes its own GameObject once secondsAlive seconds have passed after Start.
/// </summary>
public class FacePilot2 : MonoBehaviour
{
    public bool timesUp;
    public float secondsAlive;
    // Start is called before the first frame update
    void Start()
    {
        timesUp = false;
        StartCoroutine(Destruction());
    }

    // Update is called once per frame
    void Update()
    {
        if (timesUp)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator Destruction()
    {
        // The loop runs once, since timesUp becomes true after the first wait; Update then
        // destroys the object on the next frame.
        while (!timesUp)
        {
            yield return new WaitForSeconds(secondsAlive);
            timesUp = true;
        }
    }
}

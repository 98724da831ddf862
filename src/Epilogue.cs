/*
 * Loads the Victory scene either on a Submit1 press after time seconds or on its own after time2
 * seconds. Both timers start together in Start, and change goes from 0 to 1 to unlock the button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Epilogue : MonoBehaviour
{
    public float time;
    public float time2;
    public int change;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Wait());
        StartCoroutine(Wait2());
    }

    // Update is called once per frame
    void Update()
    {
        if(change == 1)
        {
            if(Input.GetButton ("Submit1"))
            {
                SceneManager.LoadScene("Victory");
            }
        }
    }
    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(time);
        change = 1;
    }

    private IEnumerator Wait2()
    {
        yield return new WaitForSeconds(time2);
        SceneManager.LoadScene("Victory");
    }


}

/*
 * Plays an epilogue dialogue on this object's UI Text, typing each line one character at a time
 * while the Submit1 button steps through it. The nextplease field is the step counter that Update
 * reads: on most even steps a press shows the whole current line at once, and on odd steps a press
 * switches speaker by toggling pilot and el and starts typing the next line. Short coroutines
 * advance the counter 0.01 seconds after a press or when a line finishes typing. At step 5 a
 * portal appears, and after portalWait the ship Rigidbody is pushed on every frame until a
 * coroutine loads the Victory scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TypeWriterEffectEpilogue : MonoBehaviour
{
    /// <summary>
    /// Dialogue lines in the order Update steps through them, starting with fullText1.
    /// </summary>
    public string fullText1;
    public string fullText2;
    public string fullText3;
    public string fullText4;
    public string fullText5;
    public string fullText6;
    public string fullText7;
    public string fullText8;
    public string fullText9;
    public string fullTexta;
    public string fullTextb;
    public float sentenceDelay;
    /// <summary>
    /// Seconds waited after each typed prefix, and each prefix also waits one frame; a 20-character
    /// line at 0.1 takes 21 steps of about 0.1 seconds plus a frame each.
    /// </summary>
    public float delay = 0.1f;
    /// <summary>
    /// Seconds from the press that opens the portal until the ship starts moving.
    /// </summary>
    public float portalWait;
    /// <summary>
    /// Force applied to the ship with the default force mode on every Update once shipStart is 1.
    /// </summary>
    public float x;
    public float y;
    public float z;
    public float endDelay;
    private string currentText = "";
    public int marker;
    public int nextplease;
    public int i;
    public int shipStart;
    /// <summary>
    /// The two speaker portraits; Start and each next-line step leave exactly one of them active.
    /// </summary>
    public GameObject pilot, el;
    public GameObject canvasObject;
    public GameObject portal;
    public Rigidbody ship;
    public GameObject end;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("ShowText1");
        marker = 1;
        nextplease = 0;
        i = 0;
        shipStart = 0;
        // el speaks the first line, so pilot stays hidden until step 1.
        el.SetActive(true);
        pilot.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Runs on every frame once shipStart is 1, so the force keeps building and a new
        // EndCutscene starts on each frame; the first one to finish loads Victory about three
        // seconds after the ship starts.
        if(shipStart == 1)
        {
            ship.AddForce(x,y,z);
            end.SetActive(true);
            StartCoroutine(EndCutscene());
        }

        if(Input.GetButtonDown("Submit1"))
        {
            if(nextplease == 0)
            {
                // Step 0 skip: the full line is shown and i is pushed past the loop bound, so the
                // still-running ShowText1 leaves its loop when it next resumes and types no
                // further.
                GetComponent<Text>().text = fullText1;
                i = fullText1.Length + 1;
                StartCoroutine(OneToTwo());
            }
            else if(nextplease == 1)
            {
                // Step 1: ShowText2 sets nextplease to 2 once its first character is shown, so the
                // following press skips that line.
                pilot.SetActive(true);
                el.SetActive(false);
                StartCoroutine("ShowText2");
                // The typing loops are started by name, so that StopCoroutine stops the running one.
                StopCoroutine("ShowText1");
            }
            else if(nextplease == 2)
            {
               // StopCoroutine ends the typing loop at once, so its own end-of-loop TwoToThree
               // never runs and only the one started here advances the step.
               GetComponent<Text>().text = fullText2;
               i = fullText2.Length + 1;
               StartCoroutine(TwoToThree());
               StopCoroutine("ShowText2");
            }
            else if(nextplease == 3)
            {
                el.SetActive(true);
                pilot.SetActive(false);
                StartCoroutine("ShowText3");
                StopCoroutine("ShowText2");
            }
            else if(nextplease == 4)
            {
               GetComponent<Text>().text = fullText3;
               i = fullText3.Length + 1;
               StartCoroutine(ThreeToFour());
               StopCoroutine("ShowText3");
            }
            else if(nextplease == 5)
            {
                pilot.SetActive(true);
                el.SetActive(false);
                StartCoroutine("ShowText4");
                StopCoroutine("ShowText3");
                portal.SetActive(true);
                StartCoroutine(ShipAnimation());
            }
            else if(nextplease == 6)
            {
               GetComponent<Text>().text = fullText4;
               i = fullText4.Length + 1;
               StartCoroutine(FourToFive());
               StopCoroutine("ShowText4");
            }
            else if(nextplease == 7)
            {
               // Step 7 starts the same timer again, which also ends at step 71.
               StartCoroutine(ShipAnimation());
            }
            else if(nextplease == 71)
            {
                // Step 71: after endDelay the dialogue canvas is destroyed, while the ship push in
                // Update keeps going.
                StartCoroutine(Flight());
            }
            else if(nextplease == 8)
            {
               GetComponent<Text>().text = fullText5;
               i = fullText5.Length + 1;
               StartCoroutine(FiveToSix());
               StopCoroutine("ShowText5");
            }
            else if(nextplease == 9)
            {
                pilot.SetActive(false);
                el.SetActive(true);
                StartCoroutine("ShowText6");
                StopCoroutine("ShowText5");
            }
            else if(nextplease == 10)
            {
               GetComponent<Text>().text = fullText6;
               i = fullText6.Length + 1;
               StartCoroutine(SixToSeven());
               StopCoroutine("ShowText6");
            }
            else if(nextplease == 11)
            {
                pilot.SetActive(false);
                el.SetActive(true);
                StartCoroutine("ShowText7");
                StopCoroutine("ShowText6");
            }
            else if(nextplease == 12)
            {
             GetComponent<Text>().text = fullText7;
             i = fullText7.Length + 1;
             StartCoroutine(SevenToEight());    
             StopCoroutine("ShowText7");
            }
            else if(nextplease == 13)
            {
                pilot.SetActive(false);
                el.SetActive(true);
                StartCoroutine("ShowText8");
                StopCoroutine("ShowText7");
            }
            else if(nextplease == 14)
            {
             GetComponent<Text>().text = fullText8;
             i = fullText8.Length + 1;
             StartCoroutine(EndCanvas());    
             StopCoroutine("ShowText8");
            }
            else if(nextplease == 15)
            {
                Destroy(canvasObject);
            }
        }
    }

    /// <summary>
    /// Each of these step coroutines waits 0.01 seconds and then sets the odd step that lets the
    /// next press open the following line: 1, 3, 5, 7, 9, 11, 13 and finally 15.
    /// </summary>
    private IEnumerator OneToTwo()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 1;
    }

    private IEnumerator TwoToThree()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 3;
    }

    private IEnumerator ThreeToFour()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 5;
    }

    private IEnumerator FourToFive()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 7;
    }

    private IEnumerator FiveToSix()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 9;
    }

    private IEnumerator SixToSeven()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 11;
    }

    private IEnumerator SevenToEight()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 13;
    }

    private IEnumerator EndCanvas()
    {
        yield return new WaitForSeconds(0.01f);
        nextplease = 15;
    }

    private IEnumerator ShowText1()
    {
        // Types prefixes of growing length, from the empty string at i 0 to the whole line at i
        // equal to Length; for "Hi" it shows "", "H", then "Hi". On the last prefix it starts
        // OneToTwo itself, so the step advances even without a skip.
        for(i = 0; i < fullText1.Length + 1; i++)
        {
            currentText = fullText1.Substring(0, i);
            GetComponent<Text>().text = currentText;
            yield return i;
            yield return new WaitForSeconds(delay);

            if(i == fullText1.Length)
            {
                StartCoroutine(OneToTwo());
            }
        }
    }

    private IEnumerator ShowText2()
    {
        // Unlike ShowText1, this loop and the later ones set their even step on every prefix and
        // start the next step only after the loop ends, when i equals Length + 1; a StopCoroutine
        // from Update ends them before that check.
        for(i = 0; i < fullText2.Length + 1; i++)
        {
            currentText = fullText2.Substring(0, i);
            GetComponent<Text>().text = currentText;
            yield return i;
            yield return new WaitForSeconds(delay);
            nextplease = 2;
        }
        if(i == fullText2.Length + 1)
        {
            StartCoroutine(TwoToThree());
        }
    }

    private IEnumerator ShowText3()
    {
        for(i = 0; i < fullText3.Length + 1; i++)
        {
            currentText = fullText3.Substring(0, i);
            GetComponent<Text>().text = currentText;
            yield return i;
            yield return new WaitForSeconds(delay);
            nextplease = 4;
        }
        if(i == fullText3.Length + 1)
        {
            StartCoroutine(ThreeToFour());
        }
    }

    private IEnumerator ShowText4()
    {
        for(i = 0; i < fullText4.Length + 1; i++)
        {
            currentText = fullText4.Substring(0, i);
            // From here on the frame yield comes before the text is set, so each prefix appears
            // one frame later than in the first three loops.
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
            nextplease = 6;
        }
        if(i == fullText4.Length + 1)
        {
            StartCoroutine(FourToFive());
        }
    }

    private IEnumerator ShowText5()
    {
        for(i = 0; i < fullText5.Length + 1; i++)
        {
            currentText = fullText5.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
            nextplease = 8;
        }
        if(i == fullText5.Length + 1)
        {
            StartCoroutine(FiveToSix());
        }
    }

    private IEnumerator ShowText6()
    {
        for(i = 0; i < fullText6.Length + 1; i++)
        {
            currentText = fullText6.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
            nextplease = 10;
        }
        if(i == fullText6.Length + 1)
        {
            StartCoroutine(SixToSeven());
        }
    }

    private IEnumerator ShowText7()
    {
        for(i = 0; i < fullText7.Length + 1; i++)
        {
            currentText = fullText7.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
            nextplease = 12;
        }
        if(i == fullText7.Length + 1)
        {
            StartCoroutine(SevenToEight());
        }
    }

    private IEnumerator ShowText8()
    {
        for(i = 0; i < fullText8.Length + 1; i++)
        {
            currentText = fullText8.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
            nextplease = 14;
        }
        if(i == fullText8.Length + 1)
        {
            StartCoroutine(EndCanvas());
        }
    }

    private IEnumerator ShowText9()
    {
        for(i = 0; i < fullText9.Length; i++)
        {
            currentText = fullText9.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
        }
    }

    private IEnumerator ShowTexta()
    {
        for(i = 0; i < fullTexta.Length; i++)
        {
            currentText = fullTexta.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
        }
    }

    private IEnumerator ShowTextb()
    {
        for(i = 0; i < fullTextb.Length; i++)
        {
            currentText = fullTextb.Substring(0, i);
            yield return i;
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
        }
    }

    /// <summary>
    /// Shared by steps 5 and 7: after portalWait it starts the ship push in Update and moves the
    /// dialogue to step 71.
    /// </summary>
    private IEnumerator ShipAnimation()
    {
        yield return new WaitForSeconds(portalWait);
        shipStart = 1;
        nextplease = 71;
    }

        private IEnumerator Flight()
    {
        yield return new WaitForSeconds(endDelay);
        Destroy(canvasObject);
    }

     /// <summary>
     /// Shows end after one second, then loads Victory two seconds after that.
     /// </summary>
     private IEnumerator EndCutscene()
     {
         yield return new WaitForSeconds(1f);
         end.SetActive(true);
         yield return new WaitForSeconds(2f);
         SceneManager.LoadScene("Victory");
     }


}

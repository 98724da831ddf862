using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Game over screen: each button activates a fade object, and that object's own script picks the
/// next scene.
/// </summary>
public class TransitionGOOut : MonoBehaviour
{

    public GameObject fadeOut;
    public GameObject fadeOut2;
    public GameObject canvas;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {

        // Held buttons activate the objects every frame; activating an active object again does
        // nothing.
        if (Input.GetButton("Submit1"))
        {
            fadeOut.SetActive(true);
        }

        if (Input.GetButton("Cancel"))
        {
            fadeOut2.SetActive(true);
        }

    }
}

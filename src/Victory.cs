using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Victory screen: each button activates a fade object whose script picks what happens next.
/// </summary>
public class Victory : MonoBehaviour
{

    public GameObject fadeOut;
    public GameObject fadeOut2;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {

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

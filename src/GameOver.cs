using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Submit1 restarts Level1 and Cancel quits; Application.Quit has no effect in the editor.
        if(Input.GetButton ("Submit1"))
        {
            SceneManager.LoadScene("Level1");
        }
        if(Input.GetButton ("Cancel"))
        {
            Application.Quit();
        }
    }
}

using UnityEngine;

public class PlaySound : MonoBehaviour
{
    AudioSource audioData;

    // Start is called before the first frame update
    void Start()
    {
        audioData = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // GetButton stays true while held, so Play(0) restarts the clip every frame until release.
        if (Input.GetButton("Submit1"))
        {
            audioData.Play(0);
        }
    }
}

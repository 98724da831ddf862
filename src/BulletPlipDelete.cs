using UnityEngine;

public class BulletPlipDelete : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The object is removed about 1.5 seconds after its first Update.
        Destroy(gameObject, 1.5f);
    }
}

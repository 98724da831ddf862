using UnityEngine;

public class ExplosionDelete : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Calling this every frame schedules the same removal again; the object still goes 1.5
        // seconds after the first call.
        Destroy(gameObject, 1.5f);
    }
}

using UnityEngine;

/// <summary>
/// Fills this slot once score reaches 2; the sprite is never reset afterwards.
/// </summary>
public class PickUpGui2 : MonoBehaviour
{
    public Sprite antimatter;

    private int pickup;
    
    public GameObject ship;

    // Start is called before the first frame update
    void Start()
    {
        ship = GameObject.Find("GameController");
    }

    // Update is called once per frame
    void Update()
    {
        pickup = ship.GetComponent<GameController>().score;
        if(pickup == 2)
        {
            GetComponent<SpriteRenderer>().sprite = antimatter;
        }
        

    }
}

/*
 * Shows one of four sprites to match the health value, which is read on each frame from the
 * GameController object found in Start. Health values outside 0 to 3 leave the current sprite in
 * place.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    public Sprite health3;
    public Sprite health2;
    public Sprite health1;
    public Sprite health0;
    
    private int life;
    
    public GameObject ship;

    // Start is called before the first frame update
    void Start()
    {
        // Found by object name, while the other lookups use the GameController tag.
        ship = GameObject.Find("GameController");
    }

    // Update is called once per frame
    void Update()
    {
        life = ship.GetComponent<GameController>().health;
        if(life == 3)
        {
            GetComponent<SpriteRenderer>().sprite = health3;
        }
        else if(life == 2)
        {
            GetComponent<SpriteRenderer>().sprite = health2;
        }
        else if(life == 1)
        {
            GetComponent<SpriteRenderer>().sprite = health1;
        }
        else if(life == 0)
        {
            GetComponent<SpriteRenderer>().sprite = health0;
        }
    }
}

using UnityEngine;

public class ShotScript : MonoBehaviour
{
    public int damage = 1; // this will be the damage done to another game object
    public bool isEnemyShot = false;
    

    // Start is called before the first frame update
    void Start()
    {
        // shots will be destroyed after 20 seconds
        Destroy(gameObject, 20.0f);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("works");
        // Because of the "or", the shot is destroyed on anything other than the player object,
        // whatever its tag.
        if (collision.name != "Flower Dude_4" || collision.CompareTag("corn"))
        {
            Destroy(gameObject);
        }
    }

}

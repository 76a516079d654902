using UnityEngine;

public class EnemyShotScript : MonoBehaviour
{
    public int damage = 1;
    public bool isPlayerShot = false;


    // Start is called before the first frame update
    void Start()
    {
        // shots will be destroyed after 20 seconds
        Destroy(gameObject, 20.0f);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The shot passes through enemies and corn, so an enemy doesn't destroy its own shot when
        // it spawns inside it.
        if (!collision.CompareTag("Enemy") && !collision.CompareTag("Corn"))
        {
            Destroy(gameObject);
        }
    }
}

using UnityEngine;

public class EnemyPlatformerScript : MonoBehaviour
{
    Rigidbody2D enemy;
    private float movePlayerVector;
    public bool facingRight;
    public float speed = -1;

    // Start is called before the first frame update
    void Start()
    {
        enemy = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        movePlayerVector = 1f;

        // Only the x velocity is set, so gravity keeps acting on y.
        enemy.velocity = new Vector2(movePlayerVector * speed, enemy.velocity.y);
        EnemyWeaponScript weapon = GetComponent<EnemyWeaponScript>();
        if (weapon != null)
        {
            // Called every frame; the weapon's cooldown decides whether a shot is actually fired.
            weapon.Attack(false);
        }
    }
    void OnTriggerEnter2D(Collider2D collision) // if a game object is of the platform type, the speed will be flipped, and the enemy
    {                                           // will move in the opposite direction
        if(collision.gameObject.CompareTag("Platform"))
        {
            // Reversing the sign of speed turns the enemy around when it touches a Platform
            // trigger.
            speed *= -1;
            Flip();
        }
    }
    private void Flip() // simple flip function so facing directions can be moved in the other direction
    {
        facingRight = !facingRight;
        Vector3 scaleFactor = transform.localScale;
        // Negating the x scale mirrors the sprite and its children without rotating the object.
        scaleFactor.x *= -1;
        transform.localScale = scaleFactor;
    }
}

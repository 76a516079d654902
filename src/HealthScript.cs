using UnityEngine;
using UnityEngine.SceneManagement;

public class HealthScript : MonoBehaviour
{
    public int hp = 1; // outputs this many hp to the script
    public bool isPlayer = true;

    public void Damage(int damageCount) // damage function just removes a health point
    {
        hp -= damageCount; // players and enemies will be subtracted based on their assigned health points
    }
    void OnTriggerEnter2D(Collider2D collision)       
    {                                               
        EnemyShotScript shot = collision.gameObject.GetComponent<EnemyShotScript>();
        if (shot != null)
        {
            // A shot only hurts this object when its side differs from isPlayer, which stops
            // friendly fire.
            if (shot.isPlayerShot != isPlayer)
            {
                Damage(shot.damage);
                Destroy(shot.gameObject);
            }
        }
    }
    private void FixedUpdate()
    {
        // Falling below y = -15 counts as death.
        if (this.transform.position.y < -15f)
        {
            hp = 0;
        }

        if (hp <= 0) // if the player is at 0 hp, their game object will be destroyed and the player will be sent
        {             // to the game over screen
            // Checked every physics step, so any source that drops hp to zero or below ends the
            // game.
            Destroy(gameObject);
            SceneManager.LoadScene("gameover");
        }
    }
}

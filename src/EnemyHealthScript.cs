using UnityEngine;

public class EnemyHealthScript : MonoBehaviour
{
    public int hp = 1;
    public bool isPlayer = false;
    
    public void Damage(int damageCount) // damage function just removes a health point
    {
        // Damage can drive hp below zero; any value at or under zero destroys the object.
        hp -= damageCount;
        if (hp <= 0) // if health points are gone, the object will be destroyed
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        ShotScript shot = collision.gameObject.GetComponent<ShotScript>();
        if (shot != null)
        {
            Damage(shot.damage);
            // The shot is removed on a hit so one shot deals damage only once.
            Destroy(shot.gameObject);
        }
    }
}

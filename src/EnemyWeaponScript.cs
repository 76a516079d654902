using UnityEngine;

public class EnemyWeaponScript : MonoBehaviour
{
    public Transform shotPrefab; // this will be the shot object (bullet)
    public float shootingRate = 2f; // reloading rate
    private float shootCooldown;

    // Start is called before the first frame update
    void Start()
    {
        // Starting at zero lets the enemy fire on its first attack call.
        shootCooldown = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (shootCooldown > 0) // while the cool down has not reached 0, it keeps counting down
        {
                shootCooldown -= Time.deltaTime;
        }
    }
    public bool CanAttack // if cool down is 0, the enemy can attack
    {
        get
        {
            return shootCooldown <= 0f;
        }
    }
    public void Attack(bool isPlayer) // attack unit (bullet)
    {
        if (CanAttack) // if the enemy is ready to attack (because reload cool down has reached 0), it will shoot
        {
            // Resetting the cooldown first means the next shot comes at least shootingRate seconds
            // later, e.g. 2 s by default.
            shootCooldown = shootingRate;
            // create a new shot
            var shotTransform = Instantiate(shotPrefab) as Transform;
        // assign position
            shotTransform.position = transform.position;
            // shots have a timer, after the time is over, on timeout the shot will be destroyed with the shot scripts
            EnemyShotScript shot = shotTransform.gameObject.GetComponent<EnemyShotScript>();

            // The flag is stored so HealthScript can skip shots from its own side.
            if (shot != null)
            {
                shot.isPlayerShot = isPlayer;
                // will check if the enemy that is firing is attatched to a character script, and if it is
                // the object will shoot in whichever direction the character is facing. However, if we want the 
                // enemy to shoot only in one direction, the script will shoot in the direction it is assigned.
            }
            // Needs an EnemyPlatformerScript on the same object, since its facingRight picks the shot
            // direction.
            EnemyPlatformerScript platformer = GetComponent<EnemyPlatformerScript>();
            ShotMoveScript move = shotTransform.gameObject.GetComponent<ShotMoveScript>();
            if (move != null)
            {
                // facingRight flips on each turn, so the shot follows the enemy's current heading.
                if (platformer.facingRight)
                {
                    move.direction = this.transform.right; // then the torpedo, or projectile's position and direction in
                                                           //which it will be fired will be set.
                }
                else
                {
                    move.direction = this.transform.right * -1;
                }
            }
        }
    }
}

using UnityEngine;

public class WeaponScript : MonoBehaviour
{
    public Transform shotPrefab;
    /// <summary>
    /// Lower values fire faster; 0.25 allows about four shots a second.
    /// </summary>
    public float shootingRate = 0.25f; // this can be edited to make reload faster or slower
    public float shootCooldown;

    // Start is called before the first frame update
    void Start()
    {
        shootCooldown = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (shootCooldown > 0)
        {
                shootCooldown -= Time.deltaTime;
        }
    }
    public bool CanAttack // bool function checks to see if we can attack. SO if shoot time is 0, we can
    {
        get
        {
            return shootCooldown <= 0f;
        }
    }
    public void Attack()
    {
        if (CanAttack)
        {
            // The cooldown is set before spawning so a quick second call can't fire twice.
            shootCooldown = shootingRate;
            // create a new shot
            var shotTransform = Instantiate(shotPrefab) as Transform;
        // assign position
            shotTransform.position = transform.position;
            // shots have a timer, after the time is over, on timeout the shot will be destroyed with the shot scripts
            ShotScript shot = shotTransform.gameObject.GetComponent<ShotScript>();
            // Needs a PlayerController on the same object to read facingRight.
            PlayerController controller = GetComponent<PlayerController>();
            ShotMoveScript move = shotTransform.gameObject.GetComponent<ShotMoveScript>();
            if (move != null)
            {
                if(controller.facingRight == true)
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

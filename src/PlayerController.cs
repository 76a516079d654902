using UnityEngine;

public class PlayerController : MonoBehaviour
{
    Rigidbody2D rb2d;
    private float movePlayerVector;
    public float speed = 5;
    public float jumpPower = 50;
    public bool facingRight;
    private float input;
    public float distanceToCheck = 0.5f;
    public bool isGrounded;

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // GetAxis is smoothed, so the value ramps between -1 and 1 instead of jumping.
        movePlayerVector = Input.GetAxis("Horizontal");
        rb2d.velocity = new Vector2(movePlayerVector * speed, rb2d.velocity.y);
        if (movePlayerVector > 0 && !facingRight) // if the player is facing right, they will stay right, and left with left
        {
            Flip();
        }
        else if(movePlayerVector < 0 && facingRight)
        {
            Flip();
        }
        // The ray is cast from the object's own position, so a collider on the player itself may
        // also count as ground.
        isGrounded = Physics2D.Raycast(transform.position, Vector2.down, distanceToCheck); 
                                                                     
                                                                        // this raycast will check to see if one unit is grounded, if so
                                                                        // the object will jump upwords
                                                                        // previously, jump would occur during falling
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {
             // Also requires zero vertical speed, so a jump can't start at the peak of an arc or
             // while sliding on a slope.
             if(isGrounded == true && rb2d.velocity.y == 0) // jump logic, the player will jump up one unit, and back down on collision
                 // with the map again.
             {
                // An impulse applies jumpPower as an instant change in momentum, not a force
                // spread over time.
                rb2d.AddForce(Vector2.up * jumpPower, ForceMode2D.Impulse);

             }
        }
        // The walk and idle animations below play only while the player isn't moving vertically,
        // so they don't replace the jump animation.
        if (rb2d.velocity.y > 0 || rb2d.velocity.y < 0) // if the player is moving in any vertical direction
        {
            anim.Play("JumpLeft");                      // run the jump animation
        
        }
        // Player input
        if (Input.GetKeyDown(KeyCode.F))
        {
            WeaponScript weapon = GetComponent<WeaponScript>();
            if (weapon != null)
            {
                
                weapon.Attack();
            }
            Debug.Log("fire");
        }

        // Reads the same axis again, so it matches movePlayerVector.
        input = Input.GetAxis("Horizontal"); 
        if ((input > 0 || input < 0) && rb2d.velocity.y == 0) //if the player is moving only in a horizontal direction
        {                                             //run the animation
        anim.Play("WalkRight");
        }
        else if (rb2d.velocity.y == 0)
        {
        anim.Play("IdleRight");
        }
        
    }

    /// <summary>
    /// Scale is mirrored instead of swapping sprites; facingRight must stay in step with the scale
    /// for shots to aim right.
    /// </summary>
    private void Flip() // flip function so character will run left and right
    {
        facingRight = !facingRight;
        Vector3 scaleFactor = transform.localScale;
        scaleFactor.x *= -1;
        transform.localScale = scaleFactor;
    }
}

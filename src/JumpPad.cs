using UnityEngine;

public class JumpPad : MonoBehaviour
{
    Rigidbody2D rb2d;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }
    /// <summary>
    /// The boost is applied when leaving the pad's trigger, not when entering it.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision) // if the object has the name or tag of a jumppad, the 
    {                                                       // player will be given the added upwords thrust
        if (collision.name == "jumpPad" || collision.CompareTag("jump"))
        {
            // Adds to the current velocity, so the boost stacks with whatever upward speed the
            // body already has.
            rb2d.velocity += new Vector2(0, 10);
        }
    }
}

using UnityEngine;

public class ShotMoveScript : MonoBehaviour
{
    Rigidbody2D projectile;
    public Vector2 movement;
    /// <summary>
    /// Multiplied per component, so speed (1, 1) with direction (-1, 0) gives velocity (-1, 0).
    /// </summary>
    public Vector2 speed = new Vector2(1, 1);
    public Vector2 direction = new Vector2(-1, 0);

    // Update is called once per frame
    void Update()
    {
        movement = new Vector2(speed.x*direction.x, speed.y*direction.y);
        // every object that is a shot should linearly be the same as the weaponscript(x,y), and be updated when the weapon script
        // updates the shot moving script.
       if (projectile == null)
        {
            projectile = GetComponent<Rigidbody2D>();
        }
        // Velocity is overwritten every frame, so changes to direction take effect right away.
        projectile.velocity = movement;
    }

}

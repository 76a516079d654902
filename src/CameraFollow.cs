/*
 * Moves this object toward the player found at start, each axis on its own, easing only when the
 * gap passes that axis margin, then clamps to the min and max bounds and keeps z unchanged.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public float xMargin = 0.5f;
    public float yMargin = 0.5f;
    public float xSmooth = 2f;
    public float ySmooth = 2f;

    public Vector2 maxXandY;
    public Vector2 minXandY;
    public Transform player;

    void Start()
    {
        player = GameObject.Find("Flower Dude_4").transform;
        
        if(player == null)
        {
            Debug.LogError("Player cannot be found!");
        }
    }

    bool CheckXMargin()
    {
        // The margin is a dead zone: with xMargin 0.5 and the camera at x 0, a player at 0.4
        // causes no move but 0.6 does.
        return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
    }

    bool CheckYMargin()
    {
        return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
    }

    void FixedUpdate()
    {
        float x = transform.position.x;
        float y = transform.position.y;

        if(CheckXMargin())
        {
            // The factor is xSmooth times frame time, so 2 times 0.02 closes 4% of the gap per
            // step.
            x = Mathf.Lerp(transform.position.x, player.position.x, xSmooth * Time.deltaTime);
        }

        if (CheckYMargin())
        {
            y = Mathf.Lerp(transform.position.y, player.position.y, ySmooth * Time.deltaTime);
        }

        x = Mathf.Clamp(x, minXandY.x, maxXandY.x);
        y = Mathf.Clamp(y, minXandY.y, maxXandY.y);

        transform.position = new Vector3(x, y, transform.position.z);
    }
}

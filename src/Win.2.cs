using UnityEngine;

public class Win : MonoBehaviour // just a screen and sprite to say the player won
{
    public Font seeds;
    bool col;
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the player reaching the zone sets col, and it never resets, so the message stays for
        // the rest of the scene.
        if (collision.gameObject.GetComponent<PlayerController>() != null)
        {
            col = true;
        }
    }
    private void OnGUI()
    {
        GUIStyle guiStyle = new GUIStyle();
        // A font size of 400 inside a 250x100 rect overflows it, since the label isn't clipped.
        guiStyle.fontSize = 400;
        guiStyle.font = seeds;
        if (col == true)
        {
            GUI.Label(new Rect(20, 200, 250, 100), "You Win!", guiStyle);
        }

    }
}

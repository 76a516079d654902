/*
 * Loads the next scene when this object's trigger meets a collider named or tagged "door", and
 * shows an "E to Enter" label while col is true.
 */
using UnityEngine;

public class Lvl1 : MonoBehaviour // player goes into the next level on stepping into the door
{
    bool col;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "door" || collision.tag == "door")
        {
            // The next scene is found by build order, so from index 2 it loads index 3.
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
        }
        else
        {
            col = false;
        }
    }
    private void OnGUI()
    {
        GUIStyle guiStyle = new GUIStyle();
        guiStyle.fontSize = 50;

        if (col == true)
        {
            GUI.Label(new Rect(800, 450, 250, 100), "E to Enter", guiStyle);
        }

    }

   private void FixedUpdate()
    {
        if (col == true)
        {
            Input.GetKeyDown(KeyCode.E);
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision) // on walking into the trigger, the game starts again
    {                                           // from the first level
        // Loads the scene by name, so it must be in the build settings under exactly that name.
        SceneManager.LoadScene("0.");
    }
    private void OnGUI() // displays text on the screen to tell player what to do
    {
        GUIStyle guiStyle = new GUIStyle();
        guiStyle.fontSize = 50;

        GUI.Label(new Rect(900, 25, 250, 100), "Walk To Start; Jump To Exit", guiStyle);
    }
    private void FixedUpdate() // checks to make sure the player is in visible area
    {                          // if not, the game will end.
        // Anything falling below y = -5 quits the application.
        if(this.transform.position.y < -5f)
        {
            Application.Quit();
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScript : MonoBehaviour
{
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            // The same scene name is used by GameOver, so both must stay in step.
            SceneManager.LoadScene("0."); // starting screen will be the level, but it will also display text
                                            // explaining the controls
        }
    }
    private void OnGUI()
    {
        GUIStyle guiStyle = new GUIStyle();
        guiStyle.fontSize = 50;
        GUI.Label(new Rect(900, 450, 250, 100), "Start: Press Space", guiStyle);
    }
}

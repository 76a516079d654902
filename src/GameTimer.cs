using UnityEngine;
using UnityEngine.SceneManagement;

public class GameTimer : MonoBehaviour
{
    private float timer;

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime; // timer starts
    }
    private void OnGUI() // creates a "heads up display" to display time on screen
    {
        GUIStyle guiStyle = new GUIStyle();
        guiStyle.fontSize = 50;

        // For example, 125.7 s gives minute 2 and sec 5, shown as "2:05".
        int minute = Mathf.FloorToInt(timer / 60);
        int sec = Mathf.FloorToInt(timer - (minute*60));

        // The "00" format pads seconds to two digits.
        string timerString = string.Format("{0:0}:{1:00}", minute, sec); 
        // this will display the time in minutes and seconds

        GUI.Label(new Rect(900, 10, 250, 100), timerString, guiStyle);
    }
}

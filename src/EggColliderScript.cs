using UnityEngine;

public class EggColliderScript : MonoBehaviour
{
    AudioSource source;
    public AudioClip eggSound;
    AudioSource source2;
    public AudioClip keySound;
    /// <summary>
    /// Static, so the count carries over between scenes and is shared by every instance.
    /// </summary>
    public static float eggs;
    public static float keys;

    // Start is called before the first frame update
    void Start()
    {
        // Both fields get the same AudioSource component.
        source = GetComponent<AudioSource>();
        source2 = GetComponent<AudioSource>();

    }

    void OnTriggerEnter2D(Collider2D collision) // if an object collides with key or egg objects, it will check
    {                                           // to see if it has the corresponding tag, and if it has the tag
                                                // the object will be destroyed and the score counters will go up

        if (collision.gameObject.CompareTag("Corn")) 
        {
            // The corn is destroyed before the sound plays, so the clip must play from this
            // object's source, not the pickup's.
            Destroy(collision.gameObject);
            source.PlayOneShot(eggSound);
            eggs = eggs + 1;
        }


    }

    private void OnGUI() // creates a "heads up display" to keep track of score
    {
        GUIStyle guiStyle = new GUIStyle();
        guiStyle.normal.textColor = Color.white;
        guiStyle.fontSize = 50;
        // Shows the static total, so every instance draws the same value at the same spot.
        GUI.Label(new Rect(10, 10, 250, 100), "Corn: " + eggs.ToString(), guiStyle);
    }
}

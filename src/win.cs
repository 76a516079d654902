using UnityEngine;

/// <summary>
/// Differs from Win only by letter case, and has no behaviour.
/// </summary>
public class win : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

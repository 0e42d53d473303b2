using UnityEngine;

/// <summary>
/// Behaviour with empty Start and Update; it does nothing each frame.
/// </summary>
public class NPC1 : MonoBehaviour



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

using UnityEngine;

public class NullParent : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Detaches at start so the object no longer follows its parent's transform.
        transform.parent = null;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

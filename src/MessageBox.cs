using UnityEngine;

public class MessageBox : MonoBehaviour
{
    /// <summary>
    /// Message text that is set in the inspector.
    /// </summary>
    public string messageToTrigger;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

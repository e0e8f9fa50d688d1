using UnityEngine;

public class CSTestshow : MonoBehaviour
{
    public string csText;
    // Start is called before the first frame update
    void Start()
    {
        // Half-second delay so the message is sent after scene start rather than in the first
        // frame.
        Invoke("sendMessage",0.5f);
    }

    void sendMessage()
    {
        GameController.instance.showMessage(csText);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;

public class ActivateTimer : MonoBehaviour
{
    public int timeToStart;
    public bool isAutoStart;

    // Start is called before the first frame update
    void Start()
    {
        if (isAutoStart)
        {
            startTimer();
        }
    }

    /// <summary>
    /// Passes timeToStart to the game controller; call this from events when isAutoStart is off.
    /// </summary>
    public void startTimer()
    {
        GameController.instance.ActivateTimerWCFunc(timeToStart);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

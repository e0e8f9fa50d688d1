using UnityEngine;

public class checkpointsManager : MonoBehaviour
{
    public static checkpointsManager instance;
    public GameObject[] checkpoints;

    int N;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void updateCP()
    {
        // N starts at 0, so checkpoints[0] must already be active; the last checkpoint shows the
        // win panel.
        if (N==checkpoints.Length -1)
        {
            GameController.instance.showWinPanelBefore();
        }
        else
        {
            N++;
            checkpoints[N].SetActive(true);
        }
    }
}

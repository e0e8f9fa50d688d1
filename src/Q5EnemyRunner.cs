using UnityEngine;

public class Q5EnemyRunner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider C)
    {
        // The runner touching an object named CR ends the quest as a loss.
        if(C.gameObject.name == "CR")
        {
            GameController.instance.showLosePanelBefore();
        }
    }
}

using UnityEngine;
using UnityEngine.AI;

public class DEReward : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Adds 50 cash and disables the NavMeshAgent so the rewarded enemy stops moving.
    /// </summary>
    public void givemereward()
    {
        GameController.instance.showGamePlayCashFunc(Cash.Add,50);
        GameController.instance.PopUpTextDisplay("50+");
        GetComponent<NavMeshAgent>().enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

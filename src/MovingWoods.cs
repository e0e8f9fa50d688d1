using UnityEngine;

public class MovingWoods : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void activateMovingWoodRigidbody()
    {
        // The Animator is turned off so physics, not animation, moves the wood.
        if (GetComponent<Animator>())
        {
            GetComponent<Animator>().enabled = false;
        }
        
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().isKinematic = false;

        LevelHandler.instance.Quest2ShootingRoundsUpdate();

        transform.parent = null;

        // Removing the component blocks further calls on it, so each wood is counted once.
        Destroy(GetComponent<MovingWoods>());
    }
}

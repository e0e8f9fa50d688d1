using UnityEngine;

public class HorseCheckpointDetector : MonoBehaviour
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
        if (C.gameObject.tag == "CP")
        {
            // The checkpoint is disabled first so it cannot fire again before the next one is
            // shown.
            C.gameObject.SetActive(false);
            checkpointsManager.instance.updateCP();
        }
    }
}

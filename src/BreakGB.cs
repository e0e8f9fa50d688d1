using UnityEngine;

public class BreakGB : MonoBehaviour
{
    public GameObject BrokenMesh;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The quest notice and the sound run before Destroy; the broken mesh copies this object's
    /// position and rotation.
    /// </summary>
    public void destroy_Me()
    {
        GetComponent<GBBreakingMSg>().sendMessageToParent();
        GameController.instance.playBottleCrashSound();
        Instantiate(BrokenMesh,transform.position,transform.rotation);
        Destroy(this.gameObject);
    }
}

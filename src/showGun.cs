using UnityEngine;

public class showGun : MonoBehaviour
{
    public GameObject gunObject;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Only enables the gun; nothing in this class hides it again.
    /// </summary>
    public void show_Rifle()
    {
        gunObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;

public class EnableBS : MonoBehaviour
{
    public GameObject Props;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void BSEnable()
    {
        GameController.instance.enableBetScreen(this.gameObject);
    }

    /// <summary>
    /// Order: show the props, hide this object and its map marker, then run the level cleanup.
    /// </summary>
    public void EnableProps()
    {
        Props.SetActive(true);
        this.gameObject.SetActive(false);
        this.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
        LevelHandler.instance.destroyCLR();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * When an enemy dies, redirects its tutorial path if needed, updates the remaining-enemy count on
 * the LevelHandler of the object tagged LH, and hides its minimap marker.
 */
using UnityEngine;

public class DeadEnemyMessage : MonoBehaviour
{
    public GameObject level_Handler;
    // Start is called before the first frame update
    void Start()
    {
        // Stays null if no object carries the LH tag, and the check below then skips the enemy
        // count.
        level_Handler = GameObject.FindGameObjectWithTag("LH");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SendDeathMessageToController()
    {
        // An exception in any step stops the steps after it and is swallowed here, so the caller
        // never sees it.
        try
        {
            if (GameController.isTutorialLevelActive)
            {
                if (GetComponent<UpdateDestination>())
                    GetComponent<UpdateDestination>().UpdateDestinationFunc();
            }



            if (level_Handler && level_Handler.GetComponent<LevelHandler>())
                level_Handler.GetComponent<LevelHandler>().UpdatingRemainingEnemies();

            if (GetComponent<bl_MiniMapItem>())
            {
                GetComponent<bl_MiniMapItem>().HideItem();
            }
        }
        catch {
        }

    }
}

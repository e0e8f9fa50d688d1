using UnityEngine;

public class GBBreakingMSg : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void sendMessageToParent()
    {
        // Reports a broken glass to the level handler's shooting side quest.
        LevelHandler.instance.Quest2_SideQuestShootingGlass();
    }
}

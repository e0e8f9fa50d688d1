using UnityEngine;

public class activatingshootingwoods : MonoBehaviour
{
    public GameObject [] woods;
    int N;
    // Start is called before the first frame update
    void Start()
    {
        // Reveals one more wood each second, starting after one second, until all are active.
        InvokeRepeating("showmw",1,1);
    }

    void showmw()
    {
        if (N< woods.Length)
        {
            woods[N].SetActive(true);
            N++;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

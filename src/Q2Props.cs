using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Q2Props : MonoBehaviour
{
    public GameObject[] props;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void enableMovingWoodsRounds(int N)
    {
        StartCoroutine(EMWR( N));
    }

    /// <summary>
    /// N must be at least 1; after 0.7 s round N-1 is hidden and round N is shown.
    /// </summary>
    IEnumerator EMWR(int N)
    {
        yield return new WaitForSeconds(.7f);

        props[N - 1].SetActive(false);
        props[N].SetActive(true);
    }
}

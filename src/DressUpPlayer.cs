/*
 * Dresses the player on Start, showing one hat, one top and one bottom picked by indices saved in
 * PlayerPrefs and hiding all others.
 */
using UnityEngine;

public class DressUpPlayer : MonoBehaviour
{
    public static DressUpPlayer instance;
    public GameObject[] hats;
    public GameObject[] tops;
    public GameObject[] bottom;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        dressingplayer();
    }


    public void dressingplayer()
    {
        SetDressPlayer();
    }

    void SetDressPlayer()
    {
        // Hiding every item first leaves only the saved one visible.
        foreach (GameObject item in hats)
        {
            item.SetActive(false);
        }

        // A missing key reads as 0, selecting the first hat; a saved index beyond the array length
        // throws here and leaves the tops and bottoms unchanged.
        hats[PlayerPrefs.GetInt(PP.DressCodePrefs + "h")].SetActive(true);

        foreach (GameObject item in tops)
        {
            item.SetActive(false);
        }
        tops[PlayerPrefs.GetInt(PP.DressCodePrefs + "t")].SetActive(true);

        foreach (GameObject item in bottom)
        {
            item.SetActive(false);
        }
        bottom[PlayerPrefs.GetInt(PP.DressCodePrefs + "b")].SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

    }
}

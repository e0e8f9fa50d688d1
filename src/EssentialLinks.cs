/*
 * Opens store pages for rating the app and for more games, acting only when the account type is
 * AndroidAccount.
 */
using UnityEngine;

public class EssentialLinks : MonoBehaviour
{
    public static EssentialLinks instance;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    public void Rate_Us(AccountType AT)
    {
        // Any other account type does nothing.
        if (AT == AccountType.AndroidAccount)
        {
            // Builds the store listing address from Application.identifier, so it follows the
            // build's package name.
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }
    }

    public void More_Games(AccountNames AN, AccountType AT)
    {
        if (AT == AccountType.AndroidAccount)
        {
            Application.OpenURL(MoregamesLinkStringAndroid(AN));
        }
    }

    #region Android Links
    /// <summary>
    /// Maps each listed account name to its developer page on the store.
    /// </summary>
    private string MoregamesLinkStringAndroid(AccountNames A)
    {
        string Link = string.Empty;
        switch (A)
        {
            case AccountNames.MiroRo_Games:
                Link = "https://play.google.com/store/apps/developer?id=Example%20Publisher%20One&hl=en";
                break;

            case AccountNames.Galactic_Games:
                Link = "https://play.google.com/store/apps/developer?id=Example+Publisher+Two";
                break;

            case AccountNames.BraroVia_Games:
                Link = "https://play.google.com/store/apps/developer?id=Example+Publisher+Three";
                break;

            case AccountNames.GallaRix:
                Link = "https://play.google.com/store/apps/developer?id=Example+Publisher+Four";
                break;

            // An unlisted name leaves Link empty, and More_Games then passes that empty string to
            // OpenURL.
            default:
                break;
        }
        return Link;
    }
    #endregion


    // Update is called once per frame
    void Update()
    {
        
    }
}

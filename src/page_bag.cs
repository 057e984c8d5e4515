/*
 * A minimal page that Init hides and links to its RootInit, and that is shown or hidden only by
 * Open and OnClick_Close.
 */
using DS;
using DS2;
using DS2.IAP;
using DS2.Flow;
using DS2.UI;
using DS2.UI.Flow;
using DS2.UI.NGUI;
using DS2.UI.NGUI.Flow;
using DS2.UI.NGUI.RootPage;
using DS2.UI.NGUI.Menu;
using LitJson;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Bag page; Open shows it and OnClick_Close hides it.
/// </summary>
public class page_bag : MonoBehaviour
{
    /// <summary>
    /// Init stores this reference, but nothing in this class reads it.
    /// </summary>
    private RootInit m_RootInit;

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void OnClick_Close()
    {
        this.gameObject.SetActive(false);
    }

    //---------------------------------------
    public void Init(RootInit nRootInit)
    {
        // The page starts hidden whatever state its object had in the scene, so Open is the only
        // way to show it.
        this.gameObject.SetActive(false);
        m_RootInit = nRootInit;
    }
}

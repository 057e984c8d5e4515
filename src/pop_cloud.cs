/*
 * Shows a confirmation popup for moving game data through the cloud. On OK it tells MyCloud to
 * save to the server or load from it, depending on which Open method ran last. Init must run
 * before either Open method, because it finds the motion component and the "text" label that they
 * use.
 */
using UnityEngine;
using ScottGarland;

public class pop_cloud : MonoBehaviour
{
    /// <summary>
    /// Set by OpenSavePOP and OpenLoadPOP and read only in OnClick_OK; true sends a save, false a
    /// load.
    /// </summary>
    private bool m_Save = false;

    private pop_motion m_POP = null;
    private UILabel m_UIText = null;

    public void OpenSavePOP()
    {
        this.m_Save = true;
        this.gameObject.SetActive(true);
        this.m_POP.Play();
        this.m_UIText.text = RootGlobal.GetString(RootGlobal.TAG.ALERT_DATA_SAVE);
    }
    public void OpenLoadPOP()
    {
        this.m_Save = false;
        this.gameObject.SetActive(true);
        this.m_POP.Play();
        this.m_UIText.text = RootGlobal.GetString(RootGlobal.TAG.ALERT_DATA_LOAD);
    }

    public void OnClick_OK()
    {
        // The popup hides before the MyCloud call, so it is already gone whatever that call then
        // shows.
        this.gameObject.SetActive(false);
        if (this.m_Save)
        {
            // 서버에 저장.
            MyCloud.GetInstance().OnClick_SaveData();
        }
        else
        {
            // 서버에서 불러옴.
            MyCloud.GetInstance().OnClick_MoveData();
        }
    }
    public void OnClick_Close()
    {
        this.gameObject.SetActive(false);
    }

    public void Init()
    {
        this.m_POP = this.transform.GetComponent<pop_motion>();
        this.m_UIText = this.transform.Find("text").GetComponent<UILabel>();
    }
}

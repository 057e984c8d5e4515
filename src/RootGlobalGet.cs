using UnityEngine;

public class RootGlobalGet : MonoBehaviour 
{
	public RootGlobal.TAG m_Tag;

	// Use this for initialization
	void Awake () 
	{
		// Runs in Awake, so RootGlobal must already be initialised before any label with this
		// component wakes.
		GetComponent<UILabel>().text=RootGlobal.GetString(m_Tag);
	}
}

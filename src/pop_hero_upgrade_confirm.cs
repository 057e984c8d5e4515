using UnityEngine;

/// <summary>
/// Empty component that may serve as a type marker on the confirm pop-up object.
/// </summary>
public class pop_hero_upgrade_confirm : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

// Stand-in for MissailEffectScript (the projectile-effect script on the arrow effect prefabs),
// written from its one call (HeroArrowEffect.Remove).
using UnityEngine;

public class MissailEffectScript : MonoBehaviour
{
	/// <summary>
	/// Called just before the effect object is destroyed. The stand-in effect has no trail
	/// particles to detach, so nothing is left to do.
	/// </summary>
	public void Remove()
	{
	}
}

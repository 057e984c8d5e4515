/*
 * Spine demo in which each Space press removes 10 health and updates the text. While health stays
 * positive it plays hit then idle and sets the gauge. At zero it empties the gauge and plays
 * death.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity.Examples {
	public class AttackSpineboy : MonoBehaviour {
		public SkeletonAnimation spineboy;
		public SpineGauge gauge;
		public UnityEngine.UI.Text healthText;
		const int maxHealth = 100;
		int currentHealth = maxHealth;

		void Update () {
			if (Input.GetKeyDown(KeyCode.Space)) {
				currentHealth -= 10;
				healthText.text =  currentHealth + "/" + maxHealth;
				if (currentHealth > 0) {
					spineboy.AnimationState.SetAnimation(0, "hit", false);
					spineboy.AnimationState.AddAnimation(0, "idle", true, 0);
					// The gauge shows the fraction of health left, so 70 health gives 0.7.
					gauge.fillPercent = (float)currentHealth / 100.0f;
				} else if (currentHealth >= 0) {
					gauge.fillPercent = 0;
					// An infinite TrackEnd keeps the death animation on its track, holding the
					// final pose.
					spineboy.AnimationState.SetAnimation(0, "death", false).TrackEnd = float.PositiveInfinity;
				}
			}
		}
	}
}

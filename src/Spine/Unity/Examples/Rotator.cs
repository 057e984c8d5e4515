/*
 * Spins the object around direction at speed × 100 degrees per second, independent of frame rate.
 */
using UnityEngine;

namespace Spine.Unity.Examples {
	public class Rotator : MonoBehaviour {

		public Vector3 direction = new Vector3(0, 0, 1);
		public float speed = 1.0f;


		void Update () {
			transform.Rotate(direction * (speed * Time.deltaTime * 100));
		}
	}
}

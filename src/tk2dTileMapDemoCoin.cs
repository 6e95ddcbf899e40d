/*
 * Plays a coin's sprite animation only while a camera can see the coin; without an assigned
 * animator, the component turns itself off.
 */
using UnityEngine;

[AddComponentMenu("OLD/Demo/Coin")]
public class tk2dTileMapDemoCoin : MonoBehaviour {
	public tk2dSpriteAnimator animator;
	
	void Awake() {
		if (animator == null) {
			Debug.LogError("Coin - Assign animator in the inspector before proceeding.");
			enabled = false;
		}
		else {
			animator.enabled = false;
		}
	}
	
	void OnBecameInvisible() {
		if (animator.enabled) {
			animator.enabled = false;
		}
	}
	
	void OnBecameVisible() {
		if (!animator.enabled) {
			animator.enabled = true;
		}
	}
}

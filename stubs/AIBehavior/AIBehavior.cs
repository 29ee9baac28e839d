// Stand-in for the AI Behavior enemy state machine plug-in: only the health that the game's
// scripts read and set. No states run; DefendState and ProjectileCollider are only types here.
using UnityEngine;

namespace AIBehavior {

	public class AIBehaviors : MonoBehaviour {
		public float maxHealth = 100;
		float health;

		void Awake () {
			health = maxHealth;
		}

		public void GotHit (float damage) {
			health = health - damage;
		}

		public float GetHealthValue () {
			return health;
		}

		public void SetHealthValue (float value) {
			health = value;
		}
	}

	public class DefendState {
	}

	public class ProjectileCollider : MonoBehaviour {
	}
}

/*
 * When a hit brings the enemy's health to zero, this disables its colliders, adds a coin reward to
 * the saved coin total and spawns an optional particle. After the death animation's length it
 * re-enables the colliders, reports the kill to the level manager, restores full health and
 * deactivates the object.
 */
using UnityEngine;
using AIBehavior;

namespace AIBehaviorExamples
{
	//This is an example GotHit component
	public class ExampleGotHitComponent : MonoBehaviour
	{
		public int coinsGivenOnDeath;

		int totalNumberOfCoins;


		public float projectileDamage = 10;
		GameObject levelManager;

		private AIBehaviors fsm;

		public AnimationClip die;
		private float dieAnimationTiming;
		private CapsuleCollider collider;
		private BoxCollider boxCollider;

		public GameObject addCoinsParticle;

		private void Awake()
		{
			fsm = GetComponent<AIBehaviors>();

			// Without a death clip the deactivation delay defaults to one second.
			if(die)dieAnimationTiming = die.length;
			else dieAnimationTiming = 1;
			levelManager = GameObject.FindGameObjectWithTag("LevelManager");
			collider = GetComponent<CapsuleCollider>();
			boxCollider = GetComponent<BoxCollider>();
		}

		void OnTriggerEnter (Collider col)
		{
			if(col.GetComponent<ProjectileCollider>() != null)
			{
				float health = fsm.GetHealthValue();
			}
		}

		private void Damage(float damage)
		{
			fsm.GotHit (damage);

			float val = fsm.GetHealthValue ();

			print("Damage function");
			if(val <= 0)
			{
				// Clears pending invokes first, so repeated lethal hits leave only one scheduled
				// deactivation.
				CancelInvoke();
				if (collider)collider.enabled = false;

				if(boxCollider) boxCollider.enabled = false;

				Invoke ("deactivateTheZombie", dieAnimationTiming);

				// With a saved total of 40 and coinsGivenOnDeath of 5, this stores 45.
				totalNumberOfCoins = PlayerPrefs.GetInt("coins", 0);
				int finalCoins = totalNumberOfCoins + coinsGivenOnDeath;
				PlayerPrefs.SetInt("coins", finalCoins);

				if(addCoinsParticle)
				{
					float extraYpos = 1.5f;
					Vector3 particlePosition = new Vector3(transform.position.x, transform.position.y + extraYpos, transform.position.z );
					Instantiate(addCoinsParticle , particlePosition , transform.rotation);
				}
			}
		}

		public void OnStartDefending(DefendState defendState)
		{
		}

		public void OnStopDefending(DefendState defendState)
		{
		}

		public void deactivateTheZombie()
		{
			CancelInvoke();
			if (collider) collider.enabled = true;
			if(boxCollider)boxCollider.enabled = true;



			if(!levelManager) levelManager = GameObject.FindGameObjectWithTag("LevelManager");
			if(levelManager) levelManager.GetComponent<LevelManagerScript>().increaseKilledZombie();


			// Health and colliders are restored before deactivating, so a reactivated object
			// starts alive and hittable.
			fsm.SetHealthValue(fsm.maxHealth);
			gameObject.SetActive(false);
		}
	}
}

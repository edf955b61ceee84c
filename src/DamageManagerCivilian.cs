using UnityEngine;

/// <summary>
/// A civilian's health. When it runs out the civilian dies once, and the GameManager's
/// CivilianDeadCount rises, which fails the level.
/// </summary>
public class DamageManagerCivilian : MonoBehaviour
{
	public int HP = 50;
	public bool isDead;
	private GameManagerScript GameManager;

	void Start()
	{
		GameManager = GameObject.Find ("GameManager").GetComponent<GameManagerScript>();
	}

	public void ApplyDamage(int damage, Vector3 velocity, float distance, int suffix)
	{
		if (isDead)
			return;

		HP -= damage;
		if (HP <= 0)
		{
			isDead = true;
			GameManager.CivilianDeadCount++;
		}
	}
}

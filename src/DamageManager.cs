using UnityEngine;

/// <summary>
/// A zombie's health. When it runs out the zombie dies once: the GameManager counts the kill as a
/// head shot (suffix 1, the head collider) or a body shot, and the zombie leaves play.
/// </summary>
public class DamageManager : MonoBehaviour
{
	public int HP = 100;
	private GameManagerScript GameManager;
	private ZombieAI Zombie;

	void Start()
	{
		GameManager = GameObject.Find ("GameManager").GetComponent<GameManagerScript>();
		Zombie = GetComponent<ZombieAI>();
	}

	public void ApplyDamage(int damage, Vector3 velocity, float distance, int suffix)
	{
		if (Zombie.isDied)
			return;

		HP -= damage;
		if (HP > 0)
			return;

		Zombie.isDied = true;
		GameManager.kill_Count++;
		if (suffix == 1)
		{
			GameManager.headShotCount++;
			GameManager.HSKBoolImage = true;
		}
		else
		{
			GameManager.bodyShotCount++;
			GameManager.BSKBoolImage = true;
		}
		GameManager.EnemyCountSlider();
		gameObject.SetActive(false);
	}
}

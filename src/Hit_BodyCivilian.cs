/*
 * Passes bullet hits on a civilian's body collider to its damage manager with the bullet's damage
 * scaled by DamageMult, then plays hit audio and runs the base hit handling.
 */
using UnityEngine;
[RequireComponent(typeof(CapsuleCollider))]
public class Hit_BodyCivilian : AS_BulletHiter
{	
	public int Suffix;
	public DamageManagerCivilian damageManage;
	private GameManagerScript GameManager;
	private bool BodyShotDead = false;
	public float DamageMult = 1.0f;
	
	void Start()
	{
		// Falls back to the DamageManagerCivilian on RootObject when none is assigned.
		if (damageManage == null) {			
			damageManage = RootObject.GetComponent<DamageManagerCivilian>();			
		}

		GameManager = GameObject.Find ("GameManager").GetComponent<GameManagerScript>();
	}
	
	public override void OnHit( RaycastHit hit, AS_Bullet bullet ) {		
		float hitDistance = Vector3.Distance( bullet.pointShoot, hit.point );		

		if ((damageManage)) {
			// The cast truncates toward zero, e.g. 25 damage at multiplier 0.5 gives 12.
			int iDamage = (int)(bullet.Damage * DamageMult);
			damageManage.ApplyDamage(iDamage, (bullet.transform.forward * bullet.HitForce), hitDistance, Suffix);

			BodyShotDead = !BodyShotDead;
		}

		AddAudio(hit.point);
		base.OnHit(hit, bullet);
	}
}

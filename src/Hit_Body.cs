using UnityEngine;

/// <summary>
/// A zombie's head or body collider. Suffix tells them apart (1 is the head) and is handed to the
/// zombie's DamageManager with the damage.
/// </summary>
public class Hit_Body : AS_BulletHiter
{
	public int Suffix;
	public DamageManager damageManage;
	public float DamageMult = 1.0f;

	void Start()
	{
		if (damageManage == null) {
			damageManage = RootObject.GetComponent<DamageManager>();
		}
	}

	public override void OnHit( RaycastHit hit, AS_Bullet bullet ) {
		float hitDistance = Vector3.Distance( bullet.pointShoot, hit.point );

		if ((damageManage)) {
			int iDamage = (int)(bullet.Damage * DamageMult);
			damageManage.ApplyDamage(iDamage, (bullet.transform.forward * bullet.HitForce), hitDistance, Suffix);
		}

		AddAudio(hit.point);
		base.OnHit(hit, bullet);
	}
}

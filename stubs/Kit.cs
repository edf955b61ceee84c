// Stand-in for the FPS weapon kit that the game was built on (TouchScreenVal, FPSController,
// GunHanddle, Gun, AS_Bullet, AS_BulletHiter). The kit is not served anywhere, so this is written
// from the game's calls to it: it measures the aim drag, turns the player, switches, fires and
// zooms the guns, and carries each shot to what it hits.
using System;
using UnityEngine;

/// <summary>Measures a finger (mouse) drag that began inside its screen area.</summary>
public class TouchScreenVal
{
    readonly Rect area;
    bool held, inside;
    Vector2 last;

    public TouchScreenVal(Rect area) { this.area = area; }

    /// <summary>The drag in pixels since the last call; zero when no press that began inside is held.</summary>
    public Vector2 OnDragDirection(bool mouse)
    {
        var position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        if (!Input.GetMouseButton(0)) { held = false; return Vector2.zero; }
        if (!held) { held = true; inside = area.Contains(position); last = position; return Vector2.zero; }
        if (!inside) return Vector2.zero;
        var drag = position - last;
        last = position;
        return drag;
    }
}

/// <summary>Turns the player by the aim drag: yaw on the player, pitch (within limits) on the head.</summary>
public class FPSController : MonoBehaviour
{
    public Transform Head;
    public float Sensitivity = 0.1f;
    public float PitchLimit = 60;
    /// <summary>How much the aim sways, in degrees; 0 holds it steady.</summary>
    public float Sway;
    float pitch;

    public void Aim(Vector2 drag)
    {
        transform.Rotate(0, drag.x * Sensitivity, 0, Space.World);
        pitch = Math.Clamp(pitch - drag.y * Sensitivity, -PitchLimit, PitchLimit);
        Head.localRotation = Quaternion.Euler(pitch + Sway * (float)Math.Sin(Time.time * 2), 0, 0);
    }

    public void Holdbreath(float sway) { Sway = sway; }
}

/// <summary>Holds the player's guns, one per store index; shows one, fires it and zooms its view.</summary>
public class GunHanddle : MonoBehaviour
{
    public Gun[] Guns;
    public Camera NormalCamera;
    public float FieldOfView = 60;
    public Gun CurrentGun;

    public void SwitchGun(int index)
    {
        for (int i = 0; i < Guns.Length; i++) Guns[i].gameObject.SetActive(i == index);
        CurrentGun = Guns[index];
    }

    public void Shoot()
    {
        if (CurrentGun) CurrentGun.Shoot();
    }

    /// <summary>The field of view narrows as the zoom grows.</summary>
    public void ZoomAdjust(float zoom) { NormalCamera.fieldOfView = FieldOfView / (1 + zoom); }
}

/// <summary>A gun: Clip is the rounds loaded, ClipSize the reserve.</summary>
public class Gun : MonoBehaviour
{
    public int Clip;
    public int ClipSize;
    public int Damage = 50;
    public float HitForce = 100;
    /// <summary>Seconds of game time between shots.</summary>
    public float FireRate = 0.3f;
    public Camera NormalCamera;
    float nextShot;

    public void Shoot()
    {
        if (Clip <= 0 || Time.time < nextShot) return;
        Clip--;
        nextShot = Time.time + FireRate;
        var shot = new GameObject("Bullet");
        shot.transform.position = NormalCamera.transform.position;
        shot.transform.rotation = NormalCamera.transform.rotation;
        var bullet = shot.AddComponent<AS_Bullet>();
        bullet.Damage = Damage;
        bullet.HitForce = HitForce;
        bullet.pointShoot = shot.transform.position;
    }
}

/// <summary>A shot: casts its ray on its first frame, hands the hit on, then goes.</summary>
public class AS_Bullet : MonoBehaviour
{
    public int Damage;
    public float HitForce;
    public Vector3 pointShoot;
    public float Range = 1000;

    void Start()
    {
        if (Physics.Raycast(transform.position, transform.forward, out RaycastHit hit, Range))
        {
            var hiter = hit.collider.GetComponent<AS_BulletHiter>();
            if (hiter) hiter.OnHit(hit, this);
        }
        Destroy(gameObject);
    }
}

/// <summary>What a bullet can hit; RootObject is the actor it belongs to (its own object when unset).</summary>
public class AS_BulletHiter : MonoBehaviour
{
    public GameObject RootObject;
    public AudioClip[] Sounds;

    void Awake()
    {
        if (!RootObject) RootObject = gameObject;
    }

    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        Debug.Log("Hit " + RootObject.name + " at " + hit.point);
    }

    public void AddAudio(Vector3 point)
    {
        var source = GetComponent<AudioSource>();
        if (source && Sounds.Length > 0) source.PlayOneShot(Sounds[UnityEngine.Random.Range(0, Sounds.Length)]);
    }
}

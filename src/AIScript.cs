/*
 * Drives one enemy through a NavMeshAgent using a set of public bool flags as its state. Update
 * runs EnemiesBehaviour every frame, which checks each flag in turn and sets the animation, the
 * cannonBullet visibility, the agent destination and the agent speed; where several flags are
 * true, later branches overwrite earlier ones in the same frame. Arriving at a walking or shooting
 * point starts a coroutine that flips the flags over timed waits and then hands the enemy back to
 * walking or running. The static AllShooting flag is shared by every instance and makes each enemy
 * look around and then switch to running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AIScript : MonoBehaviour
{
    [Header("For Enemies which are mentioned in the Scenario Like(ENEMIES-8 IN S MODE)")]
    public GameObject[] ArrWalkingPoints;
    public GameObject[] ArrShootingPoints;
    public GameObject cannonBullet;
    public int shootingIndex;
    public int targetIndex;

    public NavMeshAgent EnemyOne;
    public bool isWalk;
    public bool isIdle;
    public bool isIdleGun;
    public bool isRun;

    public bool isShoot;
    public bool isReload;
    public bool isLooking;
    public bool isFire;

    public bool isUpDown; //When ENEMIES-8 goes out of Playing Area//


    /// <summary>
    /// Static, so one value is shared by all enemies; Start sets it from the saved scene name, and
    /// the first ShootToRun coroutine that clears it clears it for every instance.
    /// </summary>
    [Header("For Enemies which have look around Function")]
    public static bool AllShooting;


    void Start()
    {
        // Only "SMode" and "EMode" change the flag; any other saved name leaves whatever value it
        // already had.
        if (PlayerPrefs.GetString("SceneName") == "SMode")
        {
            AllShooting = false;
        }
        else if (PlayerPrefs.GetString("SceneName") == "EMode")
        {
            AllShooting = true;
        }

        shootingIndex = 0;
        targetIndex = 0;

        EnemyOne = GetComponent<NavMeshAgent>();

        // Enemies that are neither idle kind need at least one walking point, or indexing
        // ArrWalkingPoints[0] throws.
        if (isIdle || isIdleGun)
        {
            EnemyOne.SetDestination(transform.position);
        }
        else
        {
            EnemyOne.SetDestination(ArrWalkingPoints[targetIndex].transform.position);
        }

    }

    void Update()
    {
        // Flags can be changed from the inspector or by the coroutines, and the behaviour follows
        // them on the next frame.
        EnemiesBehaviour();
    }

    public void EnemiesBehaviour()
    {
        //Walking Enemies//
        if (isWalk)
        {
            // Distance is straight-line to the current point, measured before the destination is
            // set; within 1.0 unit counts as arrived.
            float distanceRemainingEnemyOne = (ArrWalkingPoints[targetIndex].transform.position - transform.position).magnitude;

            GetComponent<Animation>().Play("Walk_Rifle");
            cannonBullet.SetActive(false);

            EnemyOne.SetDestination(ArrWalkingPoints[targetIndex].transform.position);
            EnemyOne.speed = 2.0f;

            if (distanceRemainingEnemyOne <= 1.0f)
            {
                // StartCoroutine runs WalkStopEnemy up to its first wait at once, which clears
                // isWalk, so arrival triggers only once; targetIndex is advanced afterwards, and
                // the coroutine uses the new index when it resumes.
                EnemyMovement();
                // Wraps around, e.g. with 3 points the index goes 0, 1, 2, 0.
                if (targetIndex < ArrWalkingPoints.Length - 1)
                {
                    targetIndex++;
                }
                else
                {
                    targetIndex = 0;
                }
            }
        }

        //Walking Idle Enemies//
        if (isIdle )
        {
            GetComponent<Animation>().Play("Idle");
            cannonBullet.SetActive(false);
            EnemyOne.SetDestination(transform.position);

            EnemyOne.speed = 0.0f;
        }
        //Walking Idle Gun Not Shooting Enemies//
        if (isIdleGun)
        {
            GetComponent<Animation>().Play("Idle_Rifle");
            cannonBullet.SetActive(false);
            EnemyOne.SetDestination(transform.position);

            EnemyOne.speed = 0.0f;
        }
        //LooKing Around When SHOOTING MODE Is Active//
        if (isLooking)
        {
            GetComponent<Animation>().clip = GetComponent<Animation>()["Looking_Around"].clip;
            GetComponent<Animation>().CrossFade("Looking_Around",0.5f,PlayMode.StopAll);
            cannonBullet.SetActive(false);
            EnemyOne.SetDestination(transform.position);

            EnemyOne.speed = 0.0f;
        }

        // During the one second before ShootToRun clears AllShooting, this runs every frame and
        // starts a new ShootToRun each time; each one sets this enemy running four seconds after
        // it started.
        if (AllShooting)
        {
            isRun = false;
            isWalk = false;
            isIdle = false;
            isIdleGun = false;
            isShoot = false;
            isFire = false;

            isLooking = true;
            EnemyShootToRun();

        }

        //Running and Shooting Enemies//
        if (isRun)
        {
            float distanceRemainingEnemyOne = (ArrShootingPoints[shootingIndex].transform.position - transform.position).magnitude;

            GetComponent<Animation>().Play("Run_Rifle");
            cannonBullet.SetActive(false);

            EnemyOne.SetDestination(ArrShootingPoints[shootingIndex].transform.position);

            EnemyOne.speed = 5.0f;

            // Same arrival rule as walking: RunShootEnemy clears isRun before its first wait, then
            // shootingIndex advances and wraps to 0 after the last point.
            if (distanceRemainingEnemyOne <= 1.0f)
            {
                EnemyShooting();
                if (shootingIndex < ArrShootingPoints.Length - 1)
                {
                    shootingIndex++;

                }
                else
                {
                    shootingIndex = 0;
                }
            }
        }

        //Shooting Enemies//
        if (isShoot)
        {
            float distanceRemainingEnemyOne = (ArrShootingPoints[shootingIndex].transform.position - transform.position).magnitude;

            GetComponent<Animation>().Play("Shot_Rifle");
            cannonBullet.SetActive(true);

            // Looks up the object named "Player" by name on every shooting frame; the scene must
            // contain it.
            transform.LookAt(GameObject.Find("Player").transform.position);

            EnemyOne.SetDestination(transform.position);

            EnemyOne.speed = 0.0f;

        }
        //Reloading Enemies//
        if (isReload)
        {
            cannonBullet.SetActive(false);

            GetComponent<Animation>().Play("Check");

            EnemyOne.SetDestination(transform.position);

            EnemyOne.speed = 0.0f;
        }

        //Bullets for Firing Enemies//
        if (isFire)
        {
            // Placed last, so when isFire is true the bullet stays active even if an earlier
            // branch hid it.
            cannonBullet.SetActive(true);
        }
    }

    public void EnemyMovement()
    {
        StartCoroutine(WalkStopEnemy());
    }

    public void EnemyShooting()
    {
        StartCoroutine(RunShootEnemy());
    }

    public void EnemyShootToRun()
    {
        StartCoroutine(ShootToRun());
    }

    //This Enemy Moves and takes breaks//

    public IEnumerator WalkStopEnemy()
    {
        // Stops the agent and swaps walking for idle. The walk branch sets its own speed every
        // frame, so the speeds set later here hold only until walking resumes.
        EnemyOne.speed = 0.0f;
        EnemyOne.acceleration = 0.0f;

        isWalk = false;
        isIdle = true;
        EnemyOne.SetDestination(transform.position);
        yield return new WaitForSeconds(3);
        EnemyOne.SetDestination(ArrWalkingPoints[targetIndex].transform.position);
        EnemyOne.speed = 0.1f;
        EnemyOne.acceleration = 2.0f;
        yield return new WaitForSeconds(2);
        isWalk = true;
        isIdle = false;

        EnemyOne.speed = 1.0f;
        EnemyOne.acceleration = 6.0f;
    }

//This Enemy Runs and Shoots//
    public IEnumerator RunShootEnemy()
    {
        // Timeline: shoot 5 s, reload 5 s, shoot 3 s, start toward the next point for 1 s, then
        // run; 14 seconds in all.
        isShoot = true;
        isFire = true;
        isRun = false;
        isReload = false;

        EnemyOne.speed = 0.0f;
        EnemyOne.acceleration = 0.0f;
        EnemyOne.SetDestination(transform.position);

        yield return new WaitForSeconds(5);

        isShoot = false;
        isFire = false;
        isRun = false;
        isReload = true;

        EnemyOne.speed = 0.0f;
        EnemyOne.acceleration = 0.0f;
        EnemyOne.SetDestination(transform.position);

        yield return new WaitForSeconds(5);

        isShoot = true;
        isFire = true;
        isRun = false;
        isReload = false;

        EnemyOne.speed = 0.0f;
        EnemyOne.acceleration = 0.0f;
        EnemyOne.SetDestination(transform.position);

        yield return new WaitForSeconds(3);

        // shootingIndex was already advanced by the caller when this resumes, so this is the next
        // point.
        EnemyOne.SetDestination(ArrShootingPoints[shootingIndex].transform.position);
        EnemyOne.speed = 0.1f;
        EnemyOne.acceleration = 2.0f;
        yield return new WaitForSeconds(1);

        isRun = true;
        isShoot = false;
        isFire = false;
        isReload = false;
        EnemyOne.speed = 1.0f;
        EnemyOne.acceleration = 6.0f;

    }
//Enemy Is changed from RUN-Shoot TO Run when Shooting Mode is Active//
    public IEnumerator ShootToRun()
    {
        // Waits one second before clearing the shared flag, then three more before this enemy
        // switches from looking around to running.
        yield return new WaitForSeconds(1);
        AllShooting = false;
        yield return new WaitForSeconds(3);
        isShoot = false;
        isFire = false;
        isLooking = false;
        isRun = true;
        isWalk = false;
    }

}

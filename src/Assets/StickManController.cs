/*
 * Drives the player character. On each physics step it refreshes a list of enemies, assigns the
 * static left and right targets, turns the body and both gun barrels toward them, fires both
 * weapons while the static isShooting flag is set, and feeds joystick input to the animator. Start
 * needs scene objects named "Canvas", "Joystick" and "Enemies". When health reaches 0, the run's
 * time scale is lowered and EndTheGame is scheduled 3 seconds later. EndTheGame shows an ad, sets
 * the time-scale override and opens the game-over menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StickManController : MonoBehaviour {

	/// <summary>
	/// The targets are static, so one shared pair of targets is read and written by every instance.
	/// </summary>
	public static Transform rightTarget
    {
        
        get;
        set; 
    }
     public static Transform leftTarget
    {
        get;
        set;
    }
    public static bool isShooting = false;
    private Vector3 rightTargetPos;
    private Vector3 leftTargetPos;
    private VirtualJoyStick joyStick;
    private Animator animator;
    public Transform barrelRight;
    public Transform barrelLeft ;
    public Transform gunLeft ,gunRight ;


    public float maxHealth;
    public float health ;
    public Vector3 handGunPos;
    public Slider healthBar;
    private int bullets;
    public Slider bulletBar;
    public GameObject hat , glasses1 , glasses2 , boot1 , boot2;
    private ArrayList enemies;

    private InGameInputManager inGameInputMg;
    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt(PlayerPrefsHandler.hatEquipPref) != 1)
        {
            hat.SetActive(false);
        }else{
            hat.SetActive(true);
        }
        if (PlayerPrefs.GetInt(PlayerPrefsHandler.bootEquipPref) != 1)
        {
            boot1.SetActive(false);
            boot2.SetActive(false);
        }else
        {
            boot1.SetActive(true);
            boot2.SetActive(true);
        }
        if (PlayerPrefs.GetInt(PlayerPrefsHandler.glassesEquipPref) != 1)
        {
            // The two glasses objects are alternatives: the first is shown while the equip flag is
            // off, and the second while it is on.
            glasses1.SetActive(true);
            glasses2.SetActive(false);
        }else{
            glasses1.SetActive(false);
            glasses2.SetActive(true);
        }
        inGameInputMg = GameObject.Find("Canvas").GetComponent<InGameInputManager>();
        maxHealth = StaticValuesOfGame.playerMaxHealth;
		health = maxHealth;
		healthBar.maxValue = maxHealth ;
		healthBar.value = maxHealth ;
		// The bullet bar is scaled to the right-hand weapon's capacity.
		bullets = gunRight.GetComponent<Weapon>().maxbullets;
		bulletBar.maxValue = bullets ; 
		bulletBar.value = bullets ;
        enemies = new ArrayList();
        Physics.IgnoreLayerCollision(8,9,true);
        
		joyStick = GameObject.Find("Joystick").GetComponent<VirtualJoyStick>();
		animator = this.gameObject.GetComponent<Animator>();
        InitializeEnemiesArrayList();
    }
	
	// Update is called once per frame
	void Update () {
		healthBar.value = health;
		bulletBar.value = gunRight.GetComponent<Weapon>().Bulletsleft;
        // The IsInvoking check keeps the end of the game from being rescheduled on every frame
        // while health stays at 0 or below.
        if (health <= 0 && !IsInvoking("EndTheGame"))
        {
            StaticValuesOfGame.timeScaleVal = 0.3f;
            Invoke("EndTheGame", 3f);
            // game ending functions
         
        }


	}
	void FixedUpdate()
	{
        InitializeEnemiesArrayList();
		if(health <= 0)
		{
			Destroy(GetComponent<FixedJoint>());
			Destroy(GetComponent<Rigidbody>());
			Destroy(GetComponent<BoxCollider>());
		}	
		// Each barrel is kept 0.2 units from its gun along the barrel's own right axis, with
		// opposite signs for the two sides.
		barrelLeft.position = gunLeft.position + (barrelLeft.right *  0.2f);
		barrelRight.position = gunRight.position + ( barrelRight.right * -0.2f);
		if (rightTarget != null)
		{
			// Aim points are raised 2 units above each target's origin.
			rightTargetPos =rightTarget.position + ( Vector3.up * 2);
		}
		if (leftTarget != null)
		{
			leftTargetPos =leftTarget.position + ( Vector3.up * 2);
		}
        InitTarget();
        if (health <= 0)
		{
			animator.enabled = false;
		}
		Shooting();
		MovePlayer(joyStick.Horizontal() , joyStick.Vertical());

	}
	/// <summary>
	/// Input at or beyond ±0.5 snaps to ±1, and smaller input passes through as it is, e.g. 0.7
	/// becomes 1 and 0.3 stays 0.3.
	/// </summary>
	void MovePlayer(float horizontal , float vertical)
	{
		if (horizontal >= 0.5f)
		{
			horizontal = 1;
		}else if (horizontal <= -0.5f)
		{
			horizontal = -1;
		}
		if (vertical >= 0.5f)
		{
			vertical = 1;	
		}else if (vertical <= -0.5f)
		{
			vertical =-1;
		}
		animator.SetFloat("RunningSpeed" , vertical);
		animator.SetFloat("TurningSpeed" , horizontal);
	}
	void Shooting()
	{
		// The tag check ignores case, so "Player" also matches.
		if (transform.tag.ToLower() == "player")
		{
			animator.SetBool("isShooting", isShooting);
			if (isShooting)
			{
				// With two targets the body faces their midpoint on the horizontal plane. With one
				// target, both barrels aim at it. Both weapons fire on every physics step while
				// isShooting is set, even when there is no target.
				if (rightTarget != null && leftTarget != null)
				{
					transform.LookAt(new Vector3((rightTarget.position.x + leftTarget.position.x) / 2f, transform.position.y, (rightTarget.position.z + leftTarget.position.z) / 2f));
					barrelRight.LookAt(rightTargetPos);
					barrelLeft.LookAt(leftTargetPos);
				}
				else if (rightTarget != null && leftTarget == null)
				{
					transform.LookAt(new Vector3(rightTarget.position.x, transform.position.y, rightTarget.position.z));
					barrelRight.LookAt(rightTargetPos);
					barrelLeft.LookAt(rightTargetPos);
				}
				else if (rightTarget == null && leftTarget != null)
				{
					transform.LookAt(new Vector3(leftTarget.position.x, transform.position.y, leftTarget.position.z));
					barrelRight.LookAt(leftTargetPos);
					barrelLeft.LookAt(leftTargetPos);
				}
				gunLeft.GetComponent<Weapon>().Fire();
				gunRight.GetComponent<Weapon>().Fire();

			}
		}


	}
	public void TakeDamage(float damage)
	{
		health -= damage;
	}
	
	void InitializeEnemiesArrayList()
	{
		// Only enemies with health above 50 that are not already in the list are added.
		Transform enemiesParent = GameObject.Find("Enemies").transform;
	
		if (enemiesParent.childCount > 0)
		{
			for (int i = 0; i < enemiesParent.childCount; i++)
			{
				if (enemiesParent.GetChild(i).GetComponent<EnemyController>().health > 50 && !enemies.Contains(enemiesParent.GetChild(i)))
				{
					enemies.Add(enemiesParent.GetChild(i).transform);
				}
			}
		}
		// The list is walked backwards so that removing a destroyed entry does not skip the next
		// one.
		for (int i = enemies.Count - 1 ; i >= 0; i--)
		{

			if (enemies[i].Equals(null))
			{
				enemies.Remove(enemies[i]);
			}
		}
		
	}
	/// <summary>
	/// A target is cleared once its health is 0 or below. A live enemy within 20 units is placed
	/// only while a slot is empty: a positive angle puts it on the right and any other angle puts
	/// it on the left. The slot picked by the angle is overwritten even when it is the slot that is
	/// already filled.
	/// </summary>
	void InitTarget()
	{
		
		foreach(Transform enemy in enemies)
		{
			if (enemy != null)
			{
				EnemyController enemyScript = enemy.GetComponent<EnemyController>();
				if (rightTarget != null)
				{
					if (rightTarget.GetComponent<EnemyController>().health <= 0)
					{
						rightTarget = null;
					}
				}
				if (leftTarget != null)
				{
					if (leftTarget.GetComponent<EnemyController>().health <= 0)
					{
						leftTarget = null;
					}
				}
				if (enemyScript.health > 0 && enemyScript.distanceFromPlayer <= 20)
				{
					if (rightTarget == null || leftTarget == null)
					{
						if (enemy.GetComponent<EnemyController>().angleToPlayer > 0)
						{
							rightTarget = enemy;
						}else if (enemy.GetComponent<EnemyController>().angleToPlayer < 1)
						{
							leftTarget = enemy;
						}else
						{
							rightTarget = enemy;
							leftTarget = enemy;
						}
					}
				}
				
			}
		}
		
	}
    /// <summary>
    /// The time scale returns to 1 for the ad, and then the override is set to 0 with its flag
    /// raised, and the game-over menu is opened.
    /// </summary>
    void EndTheGame()
    {
        StaticValuesOfGame.timeScaleVal = 1;
        AdManager.instance.ShowAd();
        StaticValuesOfGame.overrideTimeScaleVal = 0;
        StaticValuesOfGame.isTimeScaleOverride = true;
        inGameInputMg.ActivateChild("GameOverMenu");
    }
}

/*
 * Runs an enemy soldier on a NavMeshAgent through patrol, chase and shooting, using three
 * coroutines that talk only through shared fields. FindPlayer checks line of sight every 0.2 s and
 * sets eyePointSeePlayer_b, firePointSeePlayer_b and hasFindPlayer_b. CheckAIState turns those
 * flags into myCurrentActionState. DoAIAction reads that state every loop and acts on it: it moves
 * the agent, sets Animator bools and paces shots against XM_AIShooter. OnEnable sets accuracy and
 * sight from the level before it starts the loops, and OnDie and GameIsOver stop them again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// OnEnable reads the agent with GetComponent, and this attribute makes sure one is there.
/// </summary>
[RequireComponent(typeof(UnityEngine.AI.NavMeshAgent))]
public class AI : MonoBehaviour
{
	// AI当前行为状态
	public enum CurrentActionState
	{
		/// <summary>
		/// DoAIAction does nothing in this state and only yields a frame; GameIsOver sets it.
		/// </summary>
		None,     // 没有动作状态（此状态下执行的动作相当于延缓等待）
		Patrol,	  // 巡逻状态
		Trace,    // 追逐（搜索）状态
		Shoot,    // 攻击（射击）状态
		/// <summary>
		/// Set by OnDie; isDie_b is set at the same time, so DoAIAction's loop ends at its next
		/// check.
		/// </summary>
		Die,      // 死亡
	}

	// (角色模型骨骼角色碰撞器)所在层，用于射线寻找障碍物的检测
	public int CharacterCollisionLayer = 15;
	// 开关绘制AI视野与绘制巡逻路径
	public bool isDrawGizmos_b = true;
	// 第一次加载判断
	private bool isFirstOnEnable = true;
	/// <summary>
	/// HideInInspector applies only to isGameOver_b, the field right after it.
	/// </summary>
	[HideInInspector]
	// 游戏是否结束状态
	public bool isGameOver_b = false;
	// AI状态
	public bool isDie_b = false;
	/// <summary>
	/// Once true it stays true until OnResetState, so an enemy that has become aware never goes
	/// back to patrolling.
	/// </summary>
	public bool hasFindPlayer_b = false;
	/// <summary>
	/// Can only be true while eyePointSeePlayer_b is true, because FindPlayer tests the muzzle line
	/// only after the eye line.
	/// </summary>
	public bool firePointSeePlayer_b = false;
	// walkSpeed -> 行走速度, runSpeed -> 奔跑速度
	public float walkSpeed = 1.5f, runSpeed = 3f;
	// 寻路（导航）组件系统
	private UnityEngine.AI.NavMeshAgent myAgent;
	/// <summary>
	/// Found among the children, so the animated model can be a child object.
	/// </summary>
	private Animator myAnimator;
	// patrolNodes -> 读取巡逻点Transform赋予数组
	public Transform[] patrolNodes;   // AI巡逻途径的节点
	// patrolNodeStopDist -> 巡逻节点停止距离（当达到该点时停止移动）, patrolNodeWalkDist -> 巡逻节点行走距离（当走到该点时继续寻找下一个巡逻目标）
	public float patrolNodeStopDist = 0.5f, patrolNodeWalkDist = 5f;
	// currentPatrolIndex -> 指向巡逻节点Transform中索引
	private int currentPatrolIndex = 1;
	// showPatrolNodes -> 开关显示AI巡逻路径（编辑器看）
	public bool showPatrolPath_b = false;
	// 是否有巡逻目标
	private bool haveAPatrolTarget_b = false;
	// patrolNodeStopDistSqrd -> 巡逻节点停止距离平方（当达到该点时停止移动）
	private float patrolNodeStopDistSqrd;
	// patrolNodeStopDistSqrd -> 巡逻节点行走距离平方（当走到该点时继续寻找下一个巡逻目标）
	private float patrolNodeWalkDistSqrd;
	// AI寻找目标时间间隔（离玩家越近间隔越小）
	public float cycleTime = 0.2f;   // 循环时间更新
	/// <summary>
	/// Chase-state pause, written as 0.3 s on every Trace pass.
	/// </summary>
	private float m_CycleTime;
	// AI目标向量
	private Vector3 targetVector;
	// 自动赋予Player
	public GameObject Player;
	// Player的碰撞器
	public CharacterController PlayerController;

	// m_EyeTransform -> 挂载眼睛点并获取Transform, myFireTransform -> 挂载发射枪口点并获取Transform
	public Transform m_EyeTransform, myFireTransform;
	// 挂载一个枪口Transform，当该点中有障碍物时AI暂停射击
	private bool canFire_b = false;
	// 眼睛是否看到玩家
	public bool eyePointSeePlayer_b = false;
	// 当前目标
	private Vector3 currentTargetVector;
	// searchDelay -> 循环时间
	public float searchDelay = 3f;
	/// <summary>
	/// Extra chase pause used once within stop distance, also written as 0.3 s on every Trace pass.
	/// </summary>
	private float m_SearchDelay;
	// searchTargetWalkDist -> 搜索目标行走距离（当走到该点时减慢速度并在跟踪处逗留一下再前进）, searchTargetStopDist -> 搜索目标停住距离（当达到该点时停止移动开始射击）
	public float searchTargetWalkDist = 8f, searchTargetStopDist = 3f;
	// searchTargetWalkDistSqrd -> 搜索目标行走距离平方
	private float searchTargetWalkDistSqrd;
	// searchTargetStopDistSqrd -> 搜索目标停住距离平方
	private float searchTargetStopDistSqrd;
	// 是否有搜寻目标
	private bool haveASearchTarget_b = false;
	// 是否有当前目标
	private bool haveACurrentTarget_b = false;
	// crouchRunSpeed -> 蹲奔
	public float crouchRunSpeed = 2f;
	// 随机从站着跑或蹲着跑
	private bool isRandomApproachMode_b = true;
	/// <summary>
	/// 0 means walk upright, 1 means crouch-run; it stays 0 until the first roll in Trace.
	/// </summary>
	private int approachMode;


	// 订阅自己射击组件
	private bool hasStartShootMoreTime_b = false;
	/// <summary>
	/// Length of the current burst, rolled when a burst starts, with the range set by level.
	/// </summary>
	private int BurstShotNum = 0;
	/// <summary>
	/// Both must sit on this same GameObject; myDamageHandler supplies health for the first-hit
	/// check and the health bar.
	/// </summary>
	private XM_DamageHandler myDamageHandler;
	private XM_AIShooter myShooter;

	// 判断自己是否是站着射击还是半蹲着，在站着自然状态下初始化赋true
	private bool isStand_b = true;
	private bool isCrouch_b = false;
	// aimSpeed -> 瞄准速度，fireAngel -> 瞄准的角度，瞄准完成可以射击
	private int aimSpeed = 50;
	/// <summary>
	/// Overwritten in OnEnable by level band; a shot needs the horizontal aim error to be below
	/// this many degrees.
	/// </summary>
	public float fireAngle = 10;
	/// <summary>
	/// Keeps the "took damage while unaware" trigger in CheckAIState to once per reset.
	/// </summary>
	private bool hasFirstHit_b = false;
	/// <summary>
	/// Squared distance to the player, so the 3, 5 and 10 m bands are compared as 9, 25 and 100.
	/// </summary>
	private float ToPlayerDistSqrd;
	// 子弹偏射度
	private float ProjectileSpread;
	/// <summary>
	/// True means single shots spaced by ProjectileFiringRate; false means a burst of BurstShotNum
	/// shots 0.2 s apart.
	/// </summary>
	private bool isShootOne_b = true;
	// viewAngle -> 视野的角度，viewRange -> 视野的半径
	public float viewAngle = 120f;
	public float viewRange = 35f;

	/// <summary>
	/// Turned on at the end of setup and turned off in OnDie.
	/// </summary>
	public GameObject EnemyMiniMap;
	//随机设置子弹数
	private int FireNum = 0;
	/// <summary>
	/// Magazine counter shared by single and burst fire; reaching 15 plays a reload and resets it
	/// to 0.
	/// </summary>
	private int UsedBulletNum = 0;
	private int myCurrentLevel = 0;
	private GameObject EnemyHealthRoot;
	private GameObject EnemyHealth;
	// AI头顶血量UI
	private UISlider EnemyHealthUI;
	// 闪避目标
	private Vector3 dodgingTarget;
	/// <summary>
	/// Set by AquireDodgingTarget together with dodgingTarget.
	/// </summary>
	private bool canDodge = false;
	private float timeUntilNextDodge;
	private bool hasDodged = false;
	public float dodgeRange = 3f;
	private bool isDamaged_b = false;
	// 闪避时间
	private float dodgingTime = 1.5f;
	// 闪避速度
	private float dodgingSpeed = 2f;

	// 初始化AI当前状态为none
	public CurrentActionState myCurrentActionState = CurrentActionState.None;
	
	private Vector3 m_CurrentPos;
	private bool hasGetCurrentPos = false;

	/// <summary>
	/// 游戏对象激活时加载初始化
	/// </summary>
	void OnEnable()   // 启动游戏对象后激活
	{
		// The first OnEnable call only clears isFirstOnEnable and returns, so the subscription,
		// component lookups and coroutines run only from the second enable onward.
		if (!isFirstOnEnable)
		{
			// OnDisable removes this handler, so each enable and disable pair stays balanced.
			XM_GameControl.GameIsOver += GameIsOver;
			
			// 自动获取碰撞器,不挂载的话就罩上
			if (Player == null)
			{
				// PlayerController is only looked up inside this branch, so if Player is assigned
				// in the Inspector, PlayerController has to be assigned there too.
				Player = GameObject.FindGameObjectWithTag("Player");
				PlayerController = Player.GetComponent<CharacterController>();
			}
			
			//获得自身寻路系统
			myAgent = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
			
			// 获取动画系统并通过字符串设定动画参数
			myAnimator = transform.gameObject.GetComponentInChildren<Animator>();

			// 一些AI初始化(订阅AI脚本)
			myDamageHandler = gameObject.GetComponent<XM_DamageHandler>();
			myShooter = gameObject.GetComponent<XM_AIShooter>();

			// 获取自身父节点脚本读取巡逻点并赋予数字
			patrolNodes = gameObject.transform.parent.GetComponent<XM_DrawNodeLine>().patrolNodes;

			// 获取血量UI3Dtext
			EnemyHealthRoot = GameObject.FindGameObjectWithTag("EnemyHealth");
			// FindChild searches only the direct children of the tagged root for the name
			// "EnemyHealth".
			EnemyHealth = EnemyHealthRoot.transform.FindChild("EnemyHealth").gameObject;
			// 获取血量UIslider
			EnemyHealthUI = EnemyHealth.GetComponent<UISlider>();
			
			// 根据等级加难度和自动赋值（子弹偏射度，射速，视野，瞄准角度）
			if (XM_GameControl.Instance.CurrentLevelCount <= 5)
			{
				ProjectileSpread = 9;
				myShooter.ProjectileSpread = ProjectileSpread;
				myShooter.ProjectileFiringRate = 4;
				viewRange = 15;
				viewAngle = 90;
				fireAngle = 17;
			}
			
			if (XM_GameControl.Instance.CurrentLevelCount > 5 && XM_GameControl.Instance.CurrentLevelCount <= 10)
			{
				ProjectileSpread = 8;
				myShooter.ProjectileSpread = ProjectileSpread;
				myShooter.ProjectileFiringRate = 4;
				viewRange = 15;
				viewAngle = 90;
				fireAngle = 15;
			}

			if (XM_GameControl.Instance.CurrentLevelCount > 10 && XM_GameControl.Instance.CurrentLevelCount <= 15)
			{
				ProjectileSpread = 7;
				myShooter.ProjectileSpread = ProjectileSpread;
				myShooter.ProjectileFiringRate = 3;
				viewRange = 15;
				viewAngle = 90;
				fireAngle = 13;
			}
			
			if (XM_GameControl.Instance.CurrentLevelCount > 15 && XM_GameControl.Instance.CurrentLevelCount <= 25)
			{
				ProjectileSpread = 6;
				myShooter.ProjectileSpread = ProjectileSpread;
				myShooter.ProjectileFiringRate = 3;
				viewRange = 20;
				viewAngle = 90;
				fireAngle = 11;
			}
			
			if (XM_GameControl.Instance.CurrentLevelCount > 25 && XM_GameControl.Instance.CurrentLevelCount <= 35)
			{
				ProjectileSpread = 5;
				myShooter.ProjectileSpread = ProjectileSpread;
				myShooter.ProjectileFiringRate = 2;
				viewRange = 25;
				viewAngle = 100;
				fireAngle = 9;
			}

			if (XM_GameControl.Instance.CurrentLevelCount > 35 && XM_GameControl.Instance.CurrentLevelCount <= 40)
			{
				ProjectileSpread = 4;
				myShooter.ProjectileSpread = ProjectileSpread;
				myShooter.ProjectileFiringRate = 2;
				viewRange = 30;
				viewAngle = 110;
				fireAngle = 7;
			}
			
			if (XM_GameControl.Instance.CurrentLevelCount > 40)
			{
				ProjectileSpread = 3;
				myShooter.ProjectileSpread = ProjectileSpread;
				myShooter.ProjectileFiringRate = 2;
				viewRange = 35;
				viewAngle = 120;
				fireAngle = 5;
			}
			
			
			//一些距离case状态的平方初始化
			patrolNodeStopDistSqrd = patrolNodeStopDist * patrolNodeStopDist;
			patrolNodeWalkDistSqrd = patrolNodeWalkDist * patrolNodeWalkDist;
			searchTargetStopDistSqrd = searchTargetStopDist * searchTargetStopDist;
			searchTargetWalkDistSqrd = searchTargetWalkDist * searchTargetWalkDist;

			currentTargetVector = new Vector3(Player.transform.position.x, transform.position.y, Player.transform.position.z);
			
			// Has to run before the scene checks below, because it sets hasFindPlayer_b back to
			// false.
			OnResetState();
			
			// In these three scenes, enemies at low levels start already aware, and above the
			// threshold half of them do; aware enemies skip patrol. In any other scene, enemies
			// start unaware.
			if (SceneManager.GetActiveScene().name == "HunterWall")
			{
				if (XM_Data.HunterWall_CurrentLevelCount <= 5)
				{
					hasFindPlayer_b = true;
				}
				else if (Random.value < 0.5f)
				{
					hasFindPlayer_b = true;
				}
			}
			
			else if (SceneManager.GetActiveScene().name == "DustWall")
			{
				if (XM_Data.DustWall_CurrentLevelCount <= 10)
				{
					hasFindPlayer_b = true;
				}
				else if (Random.value < 0.5f)
				{
					hasFindPlayer_b = true;
				}
			}
			
			else if (SceneManager.GetActiveScene().name == "IceWall")
			{
				if (XM_Data.IceWall_CurrentLevelCount <= 5)
				{
					hasFindPlayer_b = true;
				}
				else if (Random.value < 0.5f)
				{
					hasFindPlayer_b = true;
				}
			}

			// Started by name so that the StopCoroutine calls using the same strings in GameIsOver
			// and OnDie can stop them.
			StartCoroutine("CheckAIState");
			StartCoroutine("DoAIAction");
			StartCoroutine("FindPlayer");

			XM_Utility.Activate(EnemyMiniMap, true);
		}
		else if (isFirstOnEnable)
		{
			isFirstOnEnable = false;
			return;
		}
	}
	
	/// <summary>
	/// AI唤醒状态(已在对象池生成并场景中等待状态)
	/// </summary>
	public void OnWakeUp()
	{
		myAnimator.speed = 1f;
		StartCoroutine("FindPlayer");
		StartCoroutine("CheckAIState");
		StartCoroutine("DoAIAction");
	}

	/// <summary>
	/// 游戏对象被释放时
	/// </summary>
	void OnDisable()
	{
		XM_GameControl.GameIsOver -= GameIsOver;
	}
	
	/// <summary>
	/// 返回
	/// </summary>
	void OnBackHome()
	{
		XM_Utility.Destroy(gameObject);
	}

	/// <summary>
	/// 游戏结束方法,让AI不死
	/// </summary>
	private void GameIsOver()
	{
		// The flag also ends FindPlayer and CheckAIState at their next check. DoAIAction only
		// checks isDie_b, so it keeps looping but idles once the state is None.
		isGameOver_b = true;
		
		StopCoroutine("CheckAIState");
		StopCoroutine("FindPlayer");
		
		myCurrentActionState = AI.CurrentActionState.None;

		// Clears both shooting poses so no firing animation is left running after the game ends.
		myAnimator.SetBool("isStandShoot", false);
		myAnimator.SetBool("isCrouchShoot", false);
	}

	/// <summary>
	/// 返回目标玩家以及AI视野碰撞
	/// </summary>
	/// <returns>The player.</returns>
	private IEnumerator FindPlayer()
	{
		while (!isGameOver_b && !isDie_b)
		{
			yield return new WaitForSeconds(0.2f);

			RaycastHit hit= new RaycastHit();

			// 与视线碰撞的物体的层都是Layer
			LayerMask lay = (1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Enemy"));
			
			// 玩家与AI向量
			Vector3 pdir = (PlayerController.bounds.center - gameObject.transform.position).normalized;
			
			// AI与玩家之间的夹角
			float angleBetweenPlayerAI = Mathf.Acos (Vector3.Dot (pdir, gameObject.transform.forward)) * 57.29578f;
			
			// 当眼睛的视线与玩家之间没有碰撞物体 && 夹角小于视野角度的一半（发现玩家）
			if (!Physics.Linecast(m_EyeTransform.position, PlayerController.bounds.center, out hit, lay) && angleBetweenPlayerAI < viewAngle / 2)
			{

				// The range check measures from the body's position, not the eye, using a plain
				// distance rather than a squared one.
				if (Vector3.Distance(PlayerController.bounds.center, gameObject.transform.position) < viewRange) // 眼睛与玩家的头之间的距离
				{
					// Latched here and not cleared when sight is lost, so losing sight makes the
					// enemy chase instead of patrol.
					hasFindPlayer_b = true;
					eyePointSeePlayer_b = true;
				}
				else
				{
					eyePointSeePlayer_b = false;
				}
			}
			else
			{
				eyePointSeePlayer_b = false;
			}
				
			if (eyePointSeePlayer_b)
			{
				// 枪口与玩家的中心点之间没有碰撞物体
				if (!Physics.Linecast(myFireTransform.position, PlayerController.bounds.center, out hit, lay))   // 玩家头部碰撞器中点
				{
					firePointSeePlayer_b = true;
					targetVector = PlayerController.bounds.center;
				}
				else
				{
					firePointSeePlayer_b = false;
				}

			}
			else
			{
				firePointSeePlayer_b = false;
			}

		}
	}
	
	private IEnumerator CheckAIState()
	{
		while (!isGameOver_b && !isDie_b)
		{
			yield return new WaitForSeconds(0.2f);

			// 如果AI后面没有发现玩家
			if (!hasFindPlayer_b)
			{
				// While unaware, each pass waits 0.7 s in total, so patrol decisions refresh more
				// slowly than combat ones.
				yield return new WaitForSeconds(0.5f);

				myCurrentActionState = AI.CurrentActionState.Patrol;
				
				//检测AI是否有被子弹打到，如果打到AI寻找玩家的方向射击
				if (!hasFirstHit_b && myDamageHandler.CurrentHealth != myDamageHandler.MaxHealth)
				{
					hasFindPlayer_b = true;
					myCurrentActionState = AI.CurrentActionState.Trace;
					hasFirstHit_b = true;
				}
				
			}
			else if (eyePointSeePlayer_b && firePointSeePlayer_b)
			{
				myCurrentActionState = AI.CurrentActionState.Shoot;
			}
			else
			{
				myCurrentActionState = AI.CurrentActionState.Trace;
			}
		}
	}
	
	//绘制线与显示AI视野方便调试与观察
	void OnDrawGizmos()
	{
		if (isDrawGizmos_b)
		{
			if (showPatrolPath_b)
			{
				// Gizmos -> UnityEditor调试信息
				if (patrolNodes.Length > 1)
				{
					for (int i = 1; i < patrolNodes.Length; i++)
					{
						if (patrolNodes[i])
						{
						}
					}
				}
			}
			// 当AI看到玩家显示AI与玩家眼睛连线
			if (eyePointSeePlayer_b)
			{
				Gizmos.DrawLine(m_EyeTransform.position, PlayerController.bounds.center);
			}
			// 当AI瞄准到玩家显示AI与玩家的枪口线
			if (firePointSeePlayer_b)
			{
				Gizmos.DrawLine(myFireTransform.position, PlayerController.bounds.center);
			}
		}
	}

	/// <summary>
	/// AI动作
	/// </summary>
	/// <returns>The AIAction.</returns>
	private IEnumerator DoAIAction()
	{
		// Ends only on death. Every pass ends with a one-frame yield, so the Shoot, None and Die
		// cases, which may not wait, still give one frame per pass.
		while (!isDie_b)
		{
			switch (myCurrentActionState)
			{
				
				case AI.CurrentActionState.Patrol:  // 巡逻状态
				{
					// With fewer than two nodes the patrol branch is skipped, and only
					// SetDestination is called, with the last targetVector.
					if (patrolNodes.Length > 1)  // 巡逻节点大于1
					{
						if (!haveAPatrolTarget_b)
						{
							// currentPatrolIndex starts at 1 and is moved on as soon as a target
							// is taken, then wraps. With 5 nodes the order is 1, 2, 3, 4, 0, 1,
							// and so on.
							targetVector = patrolNodes[currentPatrolIndex].position; // 获取自己的父删出巡逻届点向量
							myAgent.Resume();
							myAgent.speed = runSpeed;
							myAnimator.SetBool("isRun", true);
							myAnimator.SetBool("isWalk", false);
							isStand_b = true;
							isCrouch_b = false;
							haveAPatrolTarget_b = true;
						
							currentPatrolIndex++;  // currentPatrolIndex指向节点自加1
							if (currentPatrolIndex >= patrolNodes.Length) // 如果节点数大于节点列表则指向节点为0
							{
								currentPatrolIndex = 0;
							}
						}
						// 如果AI当前向量与目标向量平方距离小于行走距离 && AI当前向量与目标向量平方距离大于停止距离
						else if (Vector3.SqrMagnitude(targetVector - transform.position) < patrolNodeWalkDistSqrd && Vector3.SqrMagnitude(targetVector - transform.position) > patrolNodeStopDistSqrd)
						{
							myAgent.Resume();
							myAgent.speed = walkSpeed;
							myAnimator.SetBool("isWalk", true);
							myAnimator.SetBool("isRun", false);
							isStand_b = true;
							isCrouch_b = false;
						}
						// 如果AI当前向量与目标向量平方距离小于该停止距离，则让AI停止动作并，再等一个搜索延迟时间后寻找巡逻点
						else if(Vector3.SqrMagnitude(targetVector - transform.position) < patrolNodeStopDistSqrd)
						{
							myAgent.Stop();
							myAnimator.SetBool("isWalk", false);
							myAnimator.SetBool("isStand", true);
							isStand_b = true;
							isCrouch_b = false;
							//AI寻找目标时间间隔
							yield return new WaitForSeconds(searchDelay);
							// AI巡逻五个点（索引 ： 0,1,2,3,4），当指向索引到2时其50%的概率寻找目标（即攻击回合开始），4时无条件寻求目标
							if (currentPatrolIndex == patrolNodes.Length / 2)
							{
								if (Random.Range(0, 2) == 0)
								{
									// haveAPatrolTarget_b stays true here, and CheckAIState
									// switches to Trace on its next pass.
									hasFindPlayer_b = true;
								}
								else
								{
									haveAPatrolTarget_b = false;
									myAnimator.SetBool("isStand", false);
								}
							}
							else if (currentPatrolIndex == patrolNodes.Length - 1)
							{
								hasFindPlayer_b = true;
							}
							else
							{
								haveAPatrolTarget_b = false;
								myAnimator.SetBool("isStand", false);
							}
						}
						else
						{
							myAgent.Resume();
							myAgent.speed = runSpeed;
							myAnimator.SetBool("isRun", true);
							myAnimator.SetBool("isWalk", false);
							isStand_b = true;
							isCrouch_b = false;
						}
						//AI寻找目标时间间隔
						yield return new WaitForSeconds(cycleTime);
					}
					//把当前目标设置为新的目标向量
					if (!isDie_b)
					{
						myAgent.SetDestination(targetVector);
					}
					break;
				}

				case AI.CurrentActionState.Trace:   // 搜索（追逐玩家状态）
				{
					
					// These fixed 0.3 s values replace searchDelay and cycleTime while chasing.
					m_SearchDelay = 0.3f;
					m_CycleTime = 0.3f;
					// The chase target is refreshed from the player's collider center on every
					// pass.
					targetVector = PlayerController.bounds.center; // 给予目标向量为玩家中点位置
					if (Vector3.SqrMagnitude(targetVector - transform.position) > searchTargetWalkDistSqrd)
					{
						isStand_b = true;
						isCrouch_b = false;
						myAgent.speed = runSpeed;
						myAnimator.SetBool("isStand", true);
						myAnimator.SetBool("isRun", true);
						myAnimator.SetBool("isStand", false);
						myAnimator.SetBool("isWalk", false);
						myAnimator.SetBool("isCrouchRun", false);
						myAnimator.SetBool("isCrouch", false);
						myAnimator.SetBool("isStandShoot", false);
						myAnimator.SetBool("isCrouchShoot", false);
						myAgent.Resume();
					}
					//将寻找的目标距离转置为平方 如果当前AI向量平方距离小于设定好的搜寻目标行走平方距离 && 当前AI向量平方距离大于设定好的搜寻目标停止平方距离
					if (Vector3.SqrMagnitude(targetVector - transform.position) < searchTargetWalkDistSqrd &&
					    Vector3.SqrMagnitude(targetVector - transform.position) > searchTargetStopDistSqrd)
					{

						myAnimator.SetBool("isStandShoot", false);
						myAnimator.SetBool("isCrouchShoot", false);
						// Walk (0) or crouch-run (1) is picked once per approach. Random.Range on
						// ints excludes the upper bound, so approachMode is 0 or 1. The flag is set
						// again on reaching stop distance, so the next approach re-rolls.
						if (isRandomApproachMode_b)
						{
							approachMode = Random.Range(0, 2);
							isRandomApproachMode_b = false;
						}
						
						if (approachMode == 0)
						{
							isStand_b = true;
							isCrouch_b = false;
							myAgent.speed = walkSpeed;
							myAnimator.SetBool("isWalk", true);
							myAnimator.SetBool("isRun", false);
							myAnimator.SetBool("isCrouchRun", false);
							myAnimator.SetBool("isStand", false);
							myAnimator.SetBool("isCrouch", false);

						}
						else if (approachMode == 1)
						{
							isStand_b = false;
							isCrouch_b = true;
							myAgent.speed = crouchRunSpeed;
							myAnimator.SetBool("isCrouchRun", true);
							myAnimator.SetBool("isRun", false);
							myAnimator.SetBool("isWalk", false);
							myAnimator.SetBool("isCrouch", false);
							myAnimator.SetBool("isStand", false);
						}
						myAgent.Resume();
					}

					// Once inside stop distance the enemy either holds position and faces the
					// player, or keeps pushing in.
					if (Vector3.SqrMagnitude(targetVector - transform.position) < searchTargetStopDistSqrd)
					{
						// 眼睛没有看到玩家
						if (!eyePointSeePlayer_b)
						{
							// 50%概率追逐玩家
							if (Random.value < 0.5f)
							{
								// Setting the flag lets the next pass take the keep-moving branch,
								// but FindPlayer rewrites it on its next sample.
								eyePointSeePlayer_b = true;
							}
							else
							{
								// 停止追逐而是站着或者蹲下射击玩家活想要寻找掩体
								myAgent.Stop();
								// The target keeps this enemy's own height, so turning only
								// rotates around the vertical axis.
								transform.LookAt(new Vector3(Player.transform.position.x, transform.position.y, Player.transform.position.z));
								if (approachMode == 0)
								{
									isStand_b = true;
									isCrouch_b = false;
									myAnimator.SetBool("isStandShoot", false);
									myAnimator.SetBool("isWalk", false);
									myAnimator.SetBool("isStand", true);
									myAnimator.SetBool("isCrouch", false);
									myAnimator.SetBool("isCrouchRun", false);
									myAnimator.SetBool("isRun", false);
								}

								if (approachMode == 1)
								{
									isCrouch_b = true;
									isStand_b = false;
									myAnimator.SetBool("isCrouchShoot", false);
									myAnimator.SetBool("isCrouchRun", false);
									myAnimator.SetBool("isCrouch", true);
									myAnimator.SetBool("isStand", false);
									myAnimator.SetBool("isRun", false);
									myAnimator.SetBool("isWalk", false);
								}
								// Setting this flag makes the next approach roll walk or
								// crouch-run again.
								isRandomApproachMode_b = true;
							}
						}
						else
						{
							myAgent.Resume();
							if (approachMode == 0)
							{
								isStand_b = true;
								isCrouch_b = false;
								myAgent.speed = walkSpeed;
								myAnimator.SetBool("isWalk", true);
								myAnimator.SetBool("isStand", false);
								myAnimator.SetBool("isStandShoot", false);
								myAnimator.SetBool("isCrouchRun", false);
								myAnimator.SetBool("isCrouch", false);
								myAnimator.SetBool("isRun", false);
							}

							if (approachMode == 1)
							{
								isCrouch_b = true;
								isStand_b = false;
								myAgent.speed = crouchRunSpeed;
								myAnimator.SetBool("isCrouchRun", true);
								myAnimator.SetBool("isCrouch", false);
								myAnimator.SetBool("isCrouchShoot", false);
								myAnimator.SetBool("isWalk", false);
								myAnimator.SetBool("isRun", false);
								myAnimator.SetBool("isStand", false);
							}
							isRandomApproachMode_b = true;
						}
						// An extra pause after the close-range choice, before the usual
						// m_CycleTime wait.
						yield return new WaitForSeconds(m_SearchDelay);
					}
					yield return new WaitForSeconds(m_CycleTime);
					//把当前目标设置为新的目标向量
					if (!isDie_b)
					{
						// Skipped after death because OnDie disables the agent, and SetDestination
						// needs an active agent.
						myAgent.SetDestination(targetVector);
					}
					break;
				}
				case AI.CurrentActionState.Shoot:   // 发射状态
				{
					// The stance flags decide whether the enemy stands or crouches while it
					// shoots.
					myAgent.Stop();
					if (isStand_b)
					{
						myAnimator.SetBool("isWalk", false);
						myAnimator.SetBool("isRun", false);
						myAnimator.SetBool("isStand", true);
						myAnimator.SetBool("isCrouch", false);
						myAnimator.SetBool("isCrouchRun", false);
					}

					if (isCrouch_b)
					{
						myAnimator.SetBool("isCrouchRun", false);
						myAnimator.SetBool("isCrouch", true);
						myAnimator.SetBool("isStand", false);
						myAnimator.SetBool("isWalk", false);
						myAnimator.SetBool("isRun", false);
					}

					transform.LookAt(Player.transform.position);
					//通过向量算出目标方向与玩家的夹角水平偏差，只有当水平偏差小于设定好的角度才会射击
					if (Mathf.Abs(XM_3DUtility.LookAtAngleHorizontal(transform.position, transform.forward, PlayerController.bounds.center)) < fireAngle)
					{
						// The distance bands set the spread. For example, 4 m gives 16, which
						// falls in the 9–25 band, so spread is 2.5; 12 m gives 144, which uses the
						// level's base spread.
						ToPlayerDistSqrd = Vector3.SqrMagnitude(Player.transform.position - transform.position);
						// 如果小于3米
						if (ToPlayerDistSqrd <= 3 * 3)
						{
							myShooter.ProjectileSpread = 2f;
						}
						// 如果大于3米小于5米
						else if (ToPlayerDistSqrd > 3 * 3 && ToPlayerDistSqrd <= 5 * 5)
						{
							myShooter.ProjectileSpread = 2.5f;
						}
						// 如果大于5米小于10米
						else if (ToPlayerDistSqrd > 5 * 5 && ToPlayerDistSqrd <= 10 * 10)
						{
							myShooter.ProjectileSpread = 3;
						}
						// 如果大于10米
						else
						{
							myShooter.ProjectileSpread = ProjectileSpread;
						}
						
						// 如果瞄准后设置偏差子弹射击第一颗子弹后实行命中率策略
						if (isShootOne_b)
						{
							// ProjectileFiringRate is used as seconds to wait before each single
							// shot, so a lower level band fires more slowly.
							yield return new WaitForSeconds(myShooter.ProjectileFiringRate);
							if (myShooter.IsCanFire_b())
							{
								// When exactly 15 shots have been counted, this pass reloads
								// instead of shooting: 2 s with isReload set, then 1.2 s more, 3.2
								// s in all.
								if (UsedBulletNum == 15)
								{
									myAnimator.SetBool("isReload", true);
									yield return new WaitForSeconds(2f);
									myAnimator.SetBool("isReload", false);
									yield return new WaitForSeconds(1.2f);
									UsedBulletNum = 0;
								}
								else
								{
									if (isStand_b)
									{
										// The shoot bool stays on for about 0.1 s and is then
										// cleared below, so each shot is one short pulse.
										myAnimator.SetBool("isStandShoot", true);    // 通过射击标识符激活(避免多颗子弹射击时开启关闭动画导致频闪问题)
									}

									if (isCrouch_b)
									{
										myAnimator.SetBool("isCrouchShoot", true);
									}

									UsedBulletNum++;
									// 随机十分之四概率转为连续射击
									int burstRoll = Random.Range(0, 10);
									// burstRoll runs from 0 to 9, and 0 through 3 are four values,
									// so there is a 40% chance to switch to burst.
									if (burstRoll <= 3)
									{
										isShootOne_b = false;
									}
								}
								yield return new WaitForSeconds(0.1f);
								myAnimator.SetBool("isStandShoot", false);
								myAnimator.SetBool("isCrouchShoot", false);
							}
						}
						// 如果不射击第一颗子弹且游戏中每次射击一轮后随机跳过一轮，此时符合正常静止射击状态
						else if (!isShootOne_b)
						{
							// Burst shots are 0.2 s apart instead of waiting ProjectileFiringRate.
							yield return new WaitForSeconds(0.2f);
							if (!hasStartShootMoreTime_b)
							{
								// Random.Range on ints excludes the upper bound, so bursts are 2
								// shots up to level 10, 2–3 for 11–20, 2–4 for 21–40 and 2–5 above
								// 40.
								if (XM_GameControl.Instance.CurrentLevelCount <= 10)
								{
									BurstShotNum = Random.Range(2, 3);
								}
								if (XM_GameControl.Instance.CurrentLevelCount > 10 && XM_GameControl.Instance.CurrentLevelCount <= 20)
								{
									BurstShotNum = Random.Range(2, 4);
								}
								if (XM_GameControl.Instance.CurrentLevelCount > 20 && XM_GameControl.Instance.CurrentLevelCount <= 40)
								{
									BurstShotNum = Random.Range(2, 5);
								}
								if (XM_GameControl.Instance.CurrentLevelCount > 40)
								{
									BurstShotNum = Random.Range(2, 6);
								}
								hasStartShootMoreTime_b = true;
							}
							// 匀速射击
							if (FireNum < BurstShotNum)
							{
								if (isStand_b)
								{
									myAnimator.SetBool("isStandShoot", true);    // 通过射击标识符激活
								}

								if (isCrouch_b)
								{
									myAnimator.SetBool("isCrouchShoot", true);
								}

								FireNum++;
								UsedBulletNum++;
								// The bullet is counted before this test, so the 15th shot, or the
								// first burst shot after a 15th single shot, reloads in the same pass.
								if (UsedBulletNum >= 15)
								{
									myAnimator.SetBool("isReload", true);
									yield return new WaitForSeconds(2f);
									myAnimator.SetBool("isReload", false);
									yield return new WaitForSeconds(1.2f);
									UsedBulletNum = 0;
								}

								yield return new WaitForSeconds(0.1f);
								myAnimator.SetBool("isStandShoot", false);
								myAnimator.SetBool("isCrouchShoot", false);
								
							}
							//当射击标识符射满一轮时，初始化发射第一颗子弹命中AI，关闭站着射击标识，重置射击标识符为0
							else if (FireNum == BurstShotNum)
							{
								myAnimator.SetBool("isStandShoot", false);     // 关闭射击状态，AI移动到其他位置处继续循环
								myAnimator.SetBool("isCrouchShoot", false);
								// A finished burst returns to single-shot mode. BurstShotNum is
								// rolled again on the next burst.
								isShootOne_b = true;
								FireNum = 0;
								hasStartShootMoreTime_b = false;
							}
						}
						

					}
						

					
					break;
				}
				
				case AI.CurrentActionState.Die:     // 死亡状态
				{
					
					break;
				}
				
				case AI.CurrentActionState.None:    // 空状态
				{
					
					break;
				}
				
			}

			yield return null;
		}
		
		
	}

	// 闪避动作
	private bool AquireDodgingTarget()
	{
		// Looks for a sideways spot dodgingSpeed × dodgingTime away (3 units with the defaults),
		// to the left or right with equal chance.
		Vector3 dest = transform.position;
		
		if (Random.value < 0.5f)
		{
			dest += transform.right * dodgingSpeed * dodgingTime;
		}
		else
		{
			dest += -transform.right * dodgingSpeed * dodgingTime;
		}
		
		// The line starts 0.8 above the feet and only Default-layer colliders block it; the result
		// is stored in dodgingTarget and canDodge and also returned.
		if (!Physics.Linecast(transform.position + new Vector3(0,0.8f,0), dest, 1 << LayerMask.NameToLayer("Default")))
		{
			Debug.DrawLine(transform.position + new Vector3(0, 0.8f, 0), dest, Color.green);
			dodgingTarget = dest;
			canDodge = true;
			Debug.Log("can dodge = true");
			return true;
		}
		
		Debug.DrawLine(transform.position + new Vector3(0, 0.8f, 0), dest, Color.red);
		canDodge = false;
		Debug.Log("can dodge = falsle");
		return false;
	}

	private void OnCheckDodgePoint()
	{
		// 向左面发射射线三米范围检测
		if (!Physics.Raycast(transform.position, Vector3.left, 3f, 1 << LayerMask.NameToLayer("Default")))
		{
		}
	}
	
	

	/// <summary>
	/// Plays the hit trigger for the current stance and, 0.5 s later, may switch stance; if neither
	/// stance flag is set, only the health bar shows.
	/// </summary>
	private void OnDamage()
	{
		if (isStand_b)
		{
			myAnimator.SetTrigger("StandDamaged");
			myAnimator.SetBool("isDamageOver", true);
			Invoke("ChangeStandCrouch", 0.5f);
		}

		if (isCrouch_b)
		{
			myAnimator.SetTrigger("CrouchDamaged");
			myAnimator.SetBool("isDamageOver", true);
			Invoke("ChangeStandCrouch", 0.5f);
		}
		
		OnShowEnemyHealthUI();
	}


	private void ChangeStandCrouch()
	{
		// Each stance has a 50% chance to switch. The Shoot case reads isStand_b and isCrouch_b,
		// so a switch changes the pose it uses.
		if (isStand_b)
		{
			if (Random.value < 0.5f)
			{
				myAnimator.SetBool("isCrouch", true);
				myAnimator.SetBool("isStand", false);
				isStand_b = false;
				isCrouch_b = true;
			}
		}
		else if (isCrouch_b)
		{
			if (Random.value < 0.5f)
			{
				myAnimator.SetBool("isStand", true);
				myAnimator.SetBool("isCrouch", false);
				isStand_b = true;
				isCrouch_b = false;
			}
		}
	}
	
	private void OnShowEnemyHealthUI()
	{
		XM_Utility.Activate(EnemyHealth, true);
		// Health is divided by 100 to fit the slider's 0–1 range; for example, 40 health shows as
		// 0.4.
		EnemyHealthUI.value = myDamageHandler.CurrentHealth / 100f;
		// The bar hides one second after each call.
		Invoke("OnHideEnemyHealthUI", 1f);
	}

	private void OnHideEnemyHealthUI()
	{
		XM_Utility.Activate(EnemyHealth, false);
	}
	
	private void OnDie()
	{
		if (isStand_b)
		{
			myAnimator.SetBool("isStandShoot", false);     // 关闭射击状态
			myAnimator.SetBool("StandDie", true);  // 死亡动画
		}
		
		if (isCrouch_b)
		{
			myAnimator.SetBool("isCrouchShoot", false);     // 关闭射击状态
			myAnimator.SetBool("CrouchDie", true);  // 死亡动画
		}
		
		// Stopping these two loops and setting isDie_b also ends DoAIAction, which checks isDie_b,
		// at its next check.
		StopCoroutine("FindPlayer");        // 停止发现玩家状态
		StopCoroutine("CheckAIState");      // 停止AI检测状态
		isDie_b = true;

		// The !isDie_b checks before SetDestination in DoAIAction keep it from running on this
		// disabled agent.
		myAgent.enabled = false;
		myCurrentActionState = AI.CurrentActionState.Die;       // 设置AI动作为死亡
		
		XM_GameControl.Instance.OnEnemyDie();
		// 显示销毁时的血量UI显示
		OnShowEnemyHealthUI();
		// 关闭AI小图标
		XM_Utility.Activate(EnemyMiniMap, false);
	}

	
	/// <summary>
	/// Called during setup before the scene rules; it sets the agent and the flags the loops check
	/// back to their defaults, standing upright.
	/// </summary>
	private void OnResetState()
	{
		isDie_b = false;
		hasFindPlayer_b = false;
		eyePointSeePlayer_b = false;
		isGameOver_b = false;
		hasFirstHit_b = false;
		isCrouch_b = false;
		isStand_b = true;
		myAgent.enabled = true;
	}
}

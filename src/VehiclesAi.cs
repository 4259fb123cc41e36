/*
 * Patrols with a NavMeshAgent between randomly chosen destination Transforms, and pauses at each
 * one for a random delay before choosing the next. While doTurn is set, it turns only about the
 * vertical axis to face the object named "Player". Static enemies never choose a destination, so
 * they only run the turn step.
 */
using UnityEngine;

public class VehiclesAi : MonoBehaviour {
	
	public Transform[] AllDestinations;
	
	private NavMeshAgent navAgent;
	
	private Transform currentDest;
	
	private bool getInDestSelection =false;
	
	
	public float patrolspeed = 1.5f;
	
	public float patrolPointDist = 3.0f;

	public AnimationClip[] StaticAnimations;

	public int patrolPointLeastDelay;
	public int patrolPointMostDelay;

	public bool playerDead = false;
	private int myHealth;

	private int index;
	private GameObject target;
	private bool doTurn;

	public GameObject firePos;

	public bool isStaticEnemy;

	void Start(){

		playerDead = false;

		myHealth = 3;


		if(!isStaticEnemy){
			// With zero delay, Invoke runs SelectFirstDest on a later frame, so navAgent below is
			// already fetched when the first destination arrives.
			Invoke("SelectFirstDest",0.0f);
		
		}
		navAgent = gameObject.GetComponent<NavMeshAgent>();
		navAgent.speed = patrolspeed;
		index = 0;
		doTurn = false;
		myTimer = 0.0f;

	}

	void Update(){

		target = GameObject.Find("Player");

		if(doTurn){

			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(target.transform.position - transform.position),Time.deltaTime*3.0f);
			transform.eulerAngles = new Vector3(0.0f,transform.eulerAngles.y,0.0f);
		}

		// Until a destination is picked, and always for a static enemy, there is nowhere to drive.
		if(currentDest == null) return;

		// getInDestSelection lets this branch run once per arrival. It is cleared here and set
		// again only when the delayed SelectFirstDest runs, so later frames inside patrolPointDist
		// don't queue extra Invokes.
		if(Vector3.Distance(transform.position, currentDest.position) <= patrolPointDist && getInDestSelection == true){

			// With int arguments Random.Range excludes the upper bound: a least delay of 2 and a
			// most delay of 5 give 2, 3 or 4 seconds.
			Invoke("SelectFirstDest",Random.Range(patrolPointLeastDelay,patrolPointMostDelay));
			getInDestSelection = false;
			
			navAgent.Stop(true);

		} else if(Vector3.Distance(transform.position,currentDest.position) > patrolPointDist){

			navAgent.Resume();
			navAgent.speed = patrolspeed;
			navAgent.destination = currentDest.position;
			doTurn = false;
		}
	
	}

	void SelectFirstDest(){
		
		// The int range excludes Length, so any index from 0 to Length-1 can be picked, including
		// the point just reached.
		currentDest = AllDestinations[Random.Range(0,AllDestinations.Length)];
		
		getInDestSelection = true;
	}

	private float myTimer;
}

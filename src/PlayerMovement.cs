/*
 * Drives one player: reads that player's own axes and buttons, turns stick input into
 * camera-relative velocity and facing, and kicks nearby rigidbodies on a button or trigger press.
 * Awake registers the player as alive with the GameController, and Start then switches off players
 * not joined in the menu and marks them drowned. FixedUpdate moves the body using the direction
 * Update last read.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
	public ParticleSystem kickParticleSys;
	public GameObject drownController;
	[Header("The speed of the player")]
	[Range(10, 50)]
	public float speed = 10f;
	public float kickForce = 10000f;

	[Header("Strength of the additional gravitanional forces.")]
	[Range(0, 15)]
	public float additionalGravity = 7.5f;
	public bool isAirborne = false;

	[Header("How strong the opposite force is to brake the player's velocity.")]
	[Range(15, 30)]
	public float brakePower = 7.5f;
	public int playerNumber;
    public GameController gameController;
	Vector3 inputDirection;
	Vector3 kickDirection;
	string xAxis;
	string yAxis;
	Rigidbody rigidBody;
	Vector3 kickDir;
	Vector3 oppositeVelocity;
	Vector3 brakeForce;
	bool triggerLHeld;
	bool triggerRHeld;

	// Use this for initialization
	protected void Awake()
	{
		rigidBody = GetComponent<Rigidbody>();
        gameController = FindObjectOfType<GameController>();
        // The last character of the object name is the number, so "Player 3" gives 3; a name not
        // ending in a digit makes int.Parse throw.
        playerNumber = int.Parse(name.Substring(name.Length-1));
        if (gameController)
        {
            // GameController's slots start as drowned, so clearing this slot is what marks a
            // present player as alive.
            gameController.PlayersDrowned[playerNumber - 1] = false;
            Debug.Log(playerNumber - 1);
        }
        else
        {
            Debug.Log("Couldnt find GameCOntroller GameObject, is there one in the scene???");
        }

        drownController = Instantiate(drownController, transform);
        drownController.transform.parent = gameObject.transform;
		kickDirection = Vector3.right;
	}

	protected void Start()
	{

		// GetInt returns 0 for a missing key, so a player is also switched off when no menu saved
		// a flag for it.
		if (playerNumber == 1 && PlayerPrefs.GetInt(PlayerProgress.PLAYERPREF_PLAYER_1_SELECTED) == 0)
		{
			gameObject.SetActive(false); //Kill Player 1
			gameController.PlayersDrowned[playerNumber - 1] = true;
		}
		else if (playerNumber == 2 && PlayerPrefs.GetInt(PlayerProgress.PLAYERPREF_PLAYER_2_SELECTED) == 0)
		{
			gameObject.SetActive(false); //Kill Player 2
			gameController.PlayersDrowned[playerNumber - 1] = true;
		} else if (playerNumber == 3 && PlayerPrefs.GetInt(PlayerProgress.PLAYERPREF_PLAYER_3_SELECTED) == 0)
		{
			gameObject.SetActive(false); //Kill Player 3
			gameController.PlayersDrowned[playerNumber - 1] = true;
		} else if (playerNumber == 4 && PlayerPrefs.GetInt(PlayerProgress.PLAYERPREF_PLAYER_4_SELECTED) == 0)
		{
			gameObject.SetActive(false); //Kill Player 4
			gameController.PlayersDrowned[playerNumber - 1] = true;
		}
		else
		{
			Debug.Log("Player " + playerNumber + " INGAME");
		}


		xAxis = "L_XAxis_" + playerNumber;
		yAxis = "L_YAxis_" + playerNumber;
	}

	// Update is called once per frame
	protected void Update()
	{
		inputDirection = new Vector3(Input.GetAxis(xAxis), 0, -Input.GetAxis(yAxis));
		if (inputDirection.magnitude > 0)
		{
			// kickDirection changes only while the stick is pushed, so the player keeps facing and
			// kicking the way it was last aimed.
			kickDirection = inputDirection.normalized;
			kickDirection = Camera.main.transform.TransformDirection(kickDirection);
			kickDirection.y = 0;
			transform.localRotation = Quaternion.LookRotation(kickDirection);
		}
		inputDirection.Normalize();
		// The triggers are axes, so their state is kept to kick only on the frame a trigger is
		// pressed, as the buttons do.
		bool triggerL = Input.GetAxis("TriggersL_" + playerNumber) != 0;
		bool triggerR = Input.GetAxis("TriggersR_" + playerNumber) != 0;
		if (Input.GetButtonDown("A_" + playerNumber)
			|| Input.GetButtonDown("B_" + playerNumber)
			|| Input.GetButtonDown("X_" + playerNumber)
			|| Input.GetButtonDown("Y_" + playerNumber)
			|| Input.GetButtonDown("LB_" + playerNumber)
			|| (triggerL && !triggerLHeld)
			|| Input.GetButtonDown("RB_" + playerNumber)
			|| (triggerR && !triggerRHeld))
			ForceKick();
		triggerLHeld = triggerL;
		triggerRHeld = triggerR;
	}

	protected void FixedUpdate()
	{
		Vector3 moveDirection = Camera.main.transform.TransformDirection(inputDirection);
		moveDirection.y = 0;
		// Each horizontal component is speed / 3 along the normalized camera-relative direction;
		// at speed 10 that is about 3.33 units per second, and no input gives zero.
		Vector3 goal = new Vector3(moveDirection.normalized.x * speed / 3, 0, moveDirection.normalized.z * speed / 3);
		
		// Upward speed above 0.25 is cut to 0.25, while falling speed is kept.
		if (rigidBody.velocity.y > .25f)
		{
			rigidBody.velocity = new Vector3(goal.x, .25f, goal.z);
		}
		else
		{
			rigidBody.velocity = new Vector3(goal.x, rigidBody.velocity.y, goal.z);
		}
		oppositeVelocity = -rigidBody.velocity;
		oppositeVelocity.y = 0;
		// The brake pushes against horizontal motion with brakePower * 100 scaled by the step; at
		// 7.5 with a 0.02 s step that is a force of 15.
		brakeForce = oppositeVelocity.normalized * brakePower * 100;
		rigidBody.AddForce(brakeForce * Time.deltaTime);
		if (isAirborne)
			rigidBody.AddForce(new Vector3(0, -additionalGravity * 10, 0));
	}

	private void OnCollisionEnter(Collision other)
	{
		// Only raft contact decides this: leaving the raft sets isAirborne and touching it again
		// clears it.
		if (other.gameObject.tag == "Raft")
			isAirborne = false;
	}

	private void OnCollisionExit(Collision other)
	{
		if (other.gameObject.tag == "Raft")
			isAirborne = true;
	}

	void ForceKick()
	{
		if (kickParticleSys != null)
			kickParticleSys.Emit(1);
		// Targets are searched in a sphere of radius 1 centred one unit ahead along kickDirection.
		Collider[] hitColliders = Physics.OverlapSphere(transform.position + kickDirection, 1f);
		if (hitColliders.Length > 0)
		{
			for (int j = 0; j < hitColliders.Length; j++)
			{
				if (!hitColliders[j].GetComponent<Rigidbody>() || hitColliders[j].tag == "Raft" 
					|| hitColliders[j] == GetComponent<Collider>())
					continue;
				// Aiming from a point one unit below the player tilts the push upward; kickDir is
				// kept in a field so OnDrawGizmos can draw the last kick.
				kickDir = (hitColliders[j].transform.position - (transform.position - Vector3.up)).normalized;
				hitColliders[j].GetComponent<Rigidbody>().AddForce(kickDir * kickForce, ForceMode.Impulse);
			}
		}
	}

	public void playerFinished()
	{
		Debug.Log("I finished " + this);
	}

    void OnDrawGizmos()
    {
        Gizmos.DrawRay(transform.position, kickDir * 5);
    }
}

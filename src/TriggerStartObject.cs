using UnityEngine;

public class TriggerStartObject : MonoBehaviour {

    /// <summary>
    /// Spawned objects are attached to this gameObject as children.
    /// Used for organizing spawned objects e.g moving obstacles
    /// </summary>
    public GameObject parentToAttachTo;

    /// <summary>
    /// The object this triggers will spawn when a raft hits this gameObject
    /// it has to have a component 'MovingObject'
    /// </summary>    
    public GameObject obstacleToAdd;
    /// <summary>
    /// Make this the player (Raft) or any gameObject that has a collider component to trigger and spawn
    /// the 'obstacleToAdd'. (The gameObjects collider needs to be trigger)
    /// This script will spawn the spawn check if this gameObject hit's this collider.
    /// </summary>        
    public GameObject triggerByObject;

    /// <summary>
    /// Used to identify if the trigger has been activated i.e e.g the raft hit this gameObject
    /// </summary>
    protected bool bTriggerd;

    /// <summary>
    /// You can use this to prevent that this spawns a new object at the gameObjects position.
    /// For instance this trigger gameObject moves along with the spawned obstacle.
    /// </summary>    
    public Vector3 startPositionOffset = new Vector3(0f, 0f, 0f);

    
    /// <summary>
    /// Objects that have a MovingObject.cs they can tell them which direction
    /// they should move towards and how fast
    /// </summary>
    public Vector3 objectsDirection = new Vector3(0f, 0f, 0f);

    public float objectsSpeed = 5;
    private float currentDelay = 0; // dont change this
    public float spawnDelay = 0.2f;
    public int spawnCount = 1;
   void Awake()
   {
       bTriggerd = false;
       if (triggerByObject == null)
           triggerByObject = GameObject.FindGameObjectWithTag("Raft");
   }

	void Start () 
    {
       
        // This repeats the Awake lookup, so a tagged Raft that was added after Awake is still
        // found.
        if (triggerByObject == null)
            triggerByObject = GameObject.FindGameObjectWithTag("Raft");

        if (parentToAttachTo == null)
            parentToAttachTo  = GameObject.Find("SpawnedObjects");

        if (triggerByObject == null)
        {
            Debug.Log("Add a Raft Object and set tag 'tag=raft' to the scene so it can trigger obstacles");
        }

        if (parentToAttachTo == null)
        {
            Debug.Log("Add a gameObject 'SpawnedObjects' to the scene so obstacles can be attached");
        }
    }
    
	void Update () 
    {
        // Spawning only starts after the first Spawn sets bTriggerd, and it stops once spawnCount
        // reaches zero. Since currentDelay starts at 0, the countdown still waits spawnDelay after
        // the first object.
        if (bTriggerd && spawnCount > 0)
        {
            currentDelay = currentDelay - Time.deltaTime;
            if (currentDelay <= 0)
            {
                Spawn();
            }

        }
	}
    
    void OnTriggerEnter(Collider other) 
    {
        if (bTriggerd)//has already been triggered don't check for others
        {

        }
        else if (triggerByObject != null && triggerByObject.GetComponent<Collider>() == other)
        {
            // The first object spawns on entry even when spawnCount is 0 or less. That call also
            // sets bTriggerd, so later collisions are ignored.
            Spawn();
        }   
    }

    private void Spawn()
    {
        // Instantiate at position (0, 0, 0) with this object's rotation.
        GameObject g = Instantiate(obstacleToAdd, new Vector3(0, 0, 0), transform.rotation);
        // Spawn needs obstacleToAdd to have a MovingObject component. Without parentToAttachTo,
        // which Start only logs, the object stays at the top of the scene.
        if (parentToAttachTo != null)
            g.transform.parent = parentToAttachTo.transform;
        MovingObject obstacle = g.GetComponent<MovingObject>();

        // The position is set after parenting, so the world position is transform.position plus
        // the offset, whatever the parent's transform is.
        obstacle.transform.position = transform.position + startPositionOffset;
        obstacle.direction = objectsDirection;
        obstacle.speed = objectsSpeed;
        bTriggerd = true;

        // Adding to the leftover (zero or negative) delay keeps the spacing steady across frames.
        // Example: spawnDelay 0.2 and a frame overshooting to -0.05 gives a next delay of 0.15.
        currentDelay = spawnDelay + currentDelay;
        spawnCount--;
    }

    /// <summary>
    /// Draw some gizmos so you can see the collider box,startPositionOffset and spawn direction
    /// </summary>
    void OnDrawGizmos()
    {
        // This is a fixed-size box that is not read from the real collider.
        Gizmos.DrawCube(transform.position, new Vector3(1, 5, 18));
        Gizmos.DrawSphere(transform.position + startPositionOffset, 1);
        //direction arrow
        Gizmos.DrawRay(transform.position + startPositionOffset, objectsDirection * 3);
    }
}

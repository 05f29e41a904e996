/*
 * Measures each frame how far the raft has tilted from upright. Past deathAngleMin it locks the
 * raft's X and Z position and tells the GameController the raft sinks, while an alarm model's red
 * tint grows with the tilt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RaftController : MonoBehaviour
{
    public GameObject alarmModel;
    Color color;    //Script for alarms, as they are alarms, and not robot alerts, they don't work too good...
    Rigidbody rigidBody;
    GameController gameController;
    public int deathAngleMin = 30;
    public int deathAngleMax = 330;
    public float angle = 0;
    // Use this for initialization
    void Start()
    {
        rigidBody = GetComponent<Rigidbody>();
        gameController = FindObjectOfType<GameController>();
    }

    void Update()
    {
        angle = Vector3.Angle(transform.localRotation * Vector3.up, Vector3.up);
        if (angle > deathAngleMin)
        {
            rigidBody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
            gameController.raftSinks = true;
        }
        AnimateMaterial();
    }

    void AnimateMaterial()
    {
        // Alpha is the tilt as a fraction of deathAngleMin times 0.7: with a 30 degree limit, 15
        // degrees gives 0.35.
        float val = angle / deathAngleMin;
        color = new Color(1, 0, 0, (val) * 0.7f);
        alarmModel.transform.GetComponent<Renderer>().material.color = color;
    }
}

/*
 * Connects this object's hinge to a sphere's rigidbody chosen by object name, and when that hinge
 * breaks before the game is complete, shows game over.
 */
using UnityEngine;

public class MakeJoint : MonoBehaviour
{
    Rigidbody sphere;

    void Awake()
    {
        if (gameObject.name == "Player")
        {
            sphere = GameObject.Find("Sphere").GetComponent<Rigidbody>();
        }
        else
        {
            sphere = GameObject.Find("Sphere (19)").GetComponent<Rigidbody>();
        }
    }

    // Use this for initialization
    void Start()
    {
        // Runs in Start, after Awake has already looked up the sphere.
        gameObject.GetComponent<HingeJoint>().connectedBody = sphere;
    }

    void OnJointBreak(float breakForce)
    {
        // Skipped once the game is complete.
        if (!GameplayScript.isGameComplete)
        {
            FindObjectOfType<GameplayScript>().ShowGameOver();
        }
        gameObject.GetComponent<MakeJoint>().enabled = false;
        Debug.Log("A joint has just been broken!, force: " + breakForce);
    }
}

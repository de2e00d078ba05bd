/*
 * Rolls the player's sphere from input. Each frame, Update reads the horizontal and vertical axes
 * and applies them as torque. It also re-applies mass, bounciness and friction combine from the
 * public fields, so edits to those fields take effect on the next frame.
 */
using UnityEngine;


public class Ball : MonoBehaviour
{
    public float ballSpeed;
    public PhysicMaterialCombine frictionCombine;
    public float massMultiplier = 1f;
    public float mounciness = 0.75f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        float horizontalDirection = Input.GetAxis("Horizontal");
        float verticalDirection   = Input.GetAxis("Vertical");


        Rigidbody body             = GetComponent<Rigidbody>();

        // Horizontal input turns the ball about the x axis and vertical input about the z axis.
        // The torque is scaled by frame time; for example, full input with ballSpeed 500 and a
        // 0.02 s frame gives 10.
        body.AddTorque(new Vector3(horizontalDirection, 0, verticalDirection) * ballSpeed * Time.deltaTime);
        body.mass                  = 1f * massMultiplier;
        GetComponent<SphereCollider>().material.bounciness = mounciness;
        GetComponent<SphereCollider>().material.frictionCombine = frictionCombine;
    }

    //PLAYER CONTROLS THE SPHERE OBJECT
}

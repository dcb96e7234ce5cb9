/*
 * Launches its Rigidbody once at start, along its forward direction at speed.
 */
using UnityEngine;

public class Mover : MonoBehaviour
{
    Rigidbody rb;
    public float speed=1.0f;
    // Use this for initialization
    void Start ()
    {
        rb = GetComponent <Rigidbody>();
        rb.velocity = transform.forward * speed;
    }
}

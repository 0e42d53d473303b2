/*
 * Each physics step sets the Rigidbody2D velocity to the input axes times speed, so the body stops
 * when input is zero.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{

    public float speed = 5f;


    public Rigidbody2D rb;
    void FixedUpdate()
    {
        float x = Input.GetAxis("Horizontal");
        float y = Input.GetAxis("Vertical");

        rb.linearVelocity = new Vector2(x, y) * speed;
    }
}

/*
 * On contact with an object named Ball, applies a random force and then a separately drawn random
 * velocity to the assigned rb, with each component in 20..99.
 */
using UnityEngine;

public class PorteroBot1 : MonoBehaviour
{
    public Rigidbody2D rb;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "Ball")
        {

            int randomX = Random.Range(20, 100);
            int randomY = Random.Range(20, 100);
            rb.AddForce(new Vector2(randomX, randomY));
            int r1 = Random.Range(20, 100);
            int r2 = Random.Range(20, 100);
            rb.velocity = new Vector2(r1, r2);
        }
    }
}

/*
 * Chases the object tagged Ball until it is within one unit. On contact with an object named Ball
 * it gives its rb a random force and velocity. Touching E1 through E4 sends it back to where it
 * stood in Awake.
 */
using UnityEngine;

public class Bot2 : MonoBehaviour
{
    public float speed;
    private Transform target;
    public Rigidbody2D rb;
    private Vector2 posInicial;

    void Awake()
    {
        posInicial = transform.position;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The Ball is looked up only once; if no object carries the tag, GetComponent is called on
        // null and throws.
        target = GameObject.FindGameObjectWithTag("Ball").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector2.Distance(transform.position, target.position) > 1.0f)
        {
            // MoveTowards moves at most speed * Time.deltaTime per frame and never overshoots; for
            // example, speed 6 at 60 fps gives 0.1 units a frame.
            transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.name == "Ball")
        {
          
            int randomX = Random.Range(-20, -100);
            int randomY = Random.Range(-20, -100);
            rb.AddForce(new Vector2(randomX, randomY));
            int r1 = Random.Range(-20, -100);
            int r2 = Random.Range(-20, -100);
            rb.velocity = new Vector2(r1, r2);
        }
        // Names are compared exactly; posInicial is the position saved in Awake.
        if (collision.gameObject.name == "E1" || collision.gameObject.name == "E2" || collision.gameObject.name == "E3" || collision.gameObject.name == "E4")
        {
            transform.position = posInicial;
        }
       
    }
}

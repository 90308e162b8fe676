/*
 * Same chase-and-react behaviour as Bot2, but it uses positive random ranges on Ball contact and
 * returns to its start position on touching T1 to T4.
 */
using UnityEngine;


public class Bots : MonoBehaviour
{
	public float speed;
	private Transform target;
	public Rigidbody2D rb;
	private Vector2 posInicial;

    void Awake()
    {
		posInicial = transform.position;
	}

	void Start()
	{
		target = GameObject.FindGameObjectWithTag("Ball").GetComponent<Transform>() ;
	}
	void Update()
	{
		// Within one unit of the ball, the bot holds still.
		if (Vector2.Distance(transform.position,target.position) > 1.0f)
		{
			transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
		}
	}

	private void OnCollisionEnter2D(Collision2D collision)
    {
		
		if (collision.gameObject.name == "Ball")
        {
		

			// Integer ranges exclude 100, so each component is 20..99; the velocity below uses
			// freshly drawn values, not the force's.
			int randomX = Random.Range(20, 100);
			int randomY = Random.Range(20, 100);
			rb.AddForce(new Vector2(randomX, randomY));
			int r1=Random.Range(20, 100);
			int r2 = Random.Range(20, 100);
			rb.velocity = new Vector2(r1, r2);
		}
		if (collision.gameObject.name == "T1" || collision.gameObject.name == "T2" || collision.gameObject.name == "T3" || collision.gameObject.name == "T4")
        {
			transform.position = posInicial;
		}
       

    }
}

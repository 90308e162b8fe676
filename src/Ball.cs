/*
 * Keeps a two-team score and steers the ball on contact. Hitting the walls named LateralD,
 * LateralI, Abajo or Arriba replaces its velocity with a random one. Hitting either goal adds a
 * point and returns the ball and eight player Transforms to positions saved in Awake. Update
 * copies both counters into their Text fields every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ball : MonoBehaviour
{
    public Rigidbody2D rb;
    /// <summary>
    /// Starting position of this object, captured in Awake and restored after each goal.
    /// </summary>
    private Vector2 posInicial;

    public Text Marcador_equipo_1;
    private int goles1;

    public Text Marcador_equipo_2;
    private int goles2;

    [Header("EQUIPO1")]
    public Transform jugador1;
    public Transform jugador2;
    public Transform jugador3;
    public Transform jugador4;

    private Vector2 posInicialJu1;
    private Vector2 posInicialJu2;
    private Vector2 posInicialJu3;
    private Vector2 posInicialJu4;


    [Header("EQUIPO2")]

    public Transform j1;
    public Transform j2;
    public Transform j3;
    public Transform j4;

    private Vector2 posInicialJ1;
    private Vector2 posInicialJ2;
    private Vector2 posInicialJ3;
    private Vector2 posInicialJ4;

    /// <summary>
    /// Runs before any collision, so the saved positions exist by the time a goal resets them;
    /// every Transform field must be assigned in the Inspector, or the first unassigned read
    /// throws.
    /// </summary>
    void Awake()
    {
        posInicial = transform.position;
        posInicialJu1 = jugador1.position;
        posInicialJu2 = jugador2.position;
        posInicialJu3 = jugador3.position;
        posInicialJu4 = jugador4.position;
        posInicialJ1 = j1.position;
        posInicialJ2 = j2.position;
        posInicialJ3 = j3.position;
        posInicialJ4 = j4.position;    

    }
    /// <summary>
    /// The labels are rewritten every frame, not only when a goal is scored, so they show the
    /// current counters within one frame.
    /// </summary>
    private void Update()
    {
        Marcador_equipo_1.text = goles1.ToString();
        Marcador_equipo_2.text = goles2.ToString();
    }

    /// <summary>
    /// Each branch matches the other object's name exactly, so renaming a wall or goal in the scene
    /// makes its branch silently stop firing.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
       
        if (collision.gameObject.name == "LateralD")
        {
           
           
            int randomX = Random.Range(-5, -30);
            int randomY = Random.Range(5, 30);
            rb.velocity = new Vector2(randomX, randomY);
        }
        if (collision.gameObject.name == "LateralI")
        {
           
            // Integer Random.Range excludes its upper bound, so both components fall in 5..29; for
            // example, draws of 12 and 7 give velocity (12, 7), up and to the right.
            int randomX = Random.Range(5, 30);
            int randomY = Random.Range(5, 30);
            rb.velocity = new Vector2(randomX, randomY);
        }
        if (collision.gameObject.name == "Abajo")
        {
           
            // x spans -30..29, so the rebound can go left or right, while y stays in 5..29.
            int randomX = Random.Range(-30, 30);
            int randomY = Random.Range(5, 30);
            rb.velocity = new Vector2(randomX, randomY);
        }
        if (collision.gameObject.name == "Arriba")
        {
           
            int randomX = Random.Range(-30, 30);
            int randomY = Random.Range(-5, -30);
            rb.velocity = new Vector2(randomX, randomY);
        }
        // Contact with this goal scores for team 1 (goles1), and Update shows the new value on the
        // next frame; then the ball and all eight players return to their Awake positions.
        if (collision.gameObject.name == "Porteria Derecha")
        {
            this.transform.position = posInicial;
            goles1++;
            jugador1.transform.position = posInicialJu1;
            jugador2.transform.position = posInicialJu2;
            jugador3.transform.position = posInicialJu3;
            jugador4.transform.position = posInicialJu4;


            j1.transform.position = posInicialJ1;
            j2.transform.position = posInicialJ2;
            j3.transform.position = posInicialJ3;
            j4.transform.position = posInicialJ4;
        }
        // Same reset as the other goal, but the point goes to goles2.
        if (collision.gameObject.name == "Porteria Izquierda")
        {
            this.transform.position = posInicial;
            goles2++;

            jugador1.transform.position = posInicialJu1;
            jugador2.transform.position = posInicialJu2;
            jugador3.transform.position = posInicialJu3;
            jugador4.transform.position = posInicialJu4;


            j1.transform.position = posInicialJ1;
            j2.transform.position = posInicialJ2;
            j3.transform.position = posInicialJ3;
            j4.transform.position = posInicialJ4;
        }
    }
   
}

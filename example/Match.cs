/*
 * Runs a two-team bot match without a real engine. Main registers Build as scene 0 and loads it,
 * and Build creates every object through Add, so the objects list holds them in creation order for
 * the messages. Each blank input line then runs sixty Frame calls and prints the score. Frame
 * moves the ball itself and turns wall crossings and closeness into OnCollisionEnter2D messages
 * sent both ways.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the engine's part: builds the match scene, runs its frames, sends the contacts and takes
// the two buttons from standard input.
public class Match
{
    public static GameObject ball;
    public static List<GameObject> keepers;
    public static ButtonsManager buttons;
    private static List<GameObject> objects;
    private static List<GameObject> team1;
    private static List<GameObject> team2;
    /// <summary>
    /// Ordered pairs now within 1 unit of each other; a pair leaves the set when it separates, so
    /// its next approach collides again.
    /// </summary>
    private static HashSet<(GameObject, GameObject)> touching;

    // The match scene, wired as the inspector would wire it.
    public static void Build()
    {
        objects = new List<GameObject>();
        team1 = new List<GameObject>();
        team2 = new List<GameObject>();
        touching = new HashSet<(GameObject, GameObject)>();
        // The walls sit at the origin because Frame picks them by name, never by position.
        foreach (string wall in new[] { "LateralD", "LateralI", "Arriba", "Abajo", "Porteria Derecha", "Porteria Izquierda" })
        {
            Add(wall, 0, 0);
        }
        ball = Add("Ball", 0, 0);
        ball.tag = "Ball";
        Rigidbody2D rb = ball.AddComponent<Rigidbody2D>();
        Ball script = ball.AddComponent<Ball>();
        script.rb = rb;
        script.Marcador_equipo_1 = Add("Marcador_equipo_1", 0, 0).AddComponent<Text>();
        script.Marcador_equipo_2 = Add("Marcador_equipo_2", 0, 0).AddComponent<Text>();
        for (int i = 0; i < 4; i++)
        {
            // For i = 0..3 this gives x of 6, 6, 3, 3 and y of 3, -3, 3, -3, so team 1 (E) stands
            // at negative x and team 2 (T) mirrors it.
            float x = i < 2 ? 6 : 3;
            float y = i % 2 == 0 ? 3 : -3;
            Bots e = Add("E" + (i + 1), -x, y).AddComponent<Bots>();
            e.speed = 3;
            // Every bot and keeper gets the ball's Rigidbody2D, not one of its own.
            e.rb = rb;
            team1.Add(e.gameObject);
            Bot2 t = Add("T" + (i + 1), x, y).AddComponent<Bot2>();
            t.speed = 3;
            t.rb = rb;
            team2.Add(t.gameObject);
        }
        script.jugador1 = team1[0].transform;
        script.jugador2 = team1[1].transform;
        script.jugador3 = team1[2].transform;
        script.jugador4 = team1[3].transform;
        script.j1 = team2[0].transform;
        script.j2 = team2[1].transform;
        script.j3 = team2[2].transform;
        script.j4 = team2[3].transform;
        keepers = new List<GameObject> { Add("Portero1", -8, 0), Add("Portero2", 8, 0) };
        keepers[0].AddComponent<PorteroBot1>().rb = rb;
        keepers[1].AddComponent<PorteroBot2>().rb = rb;
        buttons = Add("Buttons", 0, 0).AddComponent<ButtonsManager>();
        // Every Awake finishes before any Start runs, so Start can use what all the Awakes set up.
        foreach (GameObject o in objects)
        {
            o.SendMessage("Awake");
        }
        foreach (GameObject o in objects)
        {
            o.SendMessage("Start");
        }
    }

    private static GameObject Add(string name, float x, float y)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector2(x, y);
        objects.Add(o);
        return o;
    }

    private static void Frame()
    {
        foreach (GameObject o in objects)
        {
            o.SendMessage("Update");
        }
        Transform t = ball.transform;
        Rigidbody2D rb = ball.GetComponent<Rigidbody2D>();
        t.position = new Vector2(t.position.x + rb.velocity.x * Time.deltaTime, t.position.y + rb.velocity.y * Time.deltaTime);
        // The field is 18 wide and 10 high, with goal mouths 3 high; a wall stops the ball only
        // while it moves out through it.
        bool mouth = t.position.y > -1.5f && t.position.y < 1.5f;
        // Example: at (9.02, 0.4) moving right the ball is in the mouth and hits Porteria Derecha;
        // at (9.02, 2) it hits LateralD. Walls bypass Contact, so a hit repeats on each frame
        // while the ball is past the line and still moving out, and a corner can hit two walls in
        // one frame.
        if (t.position.x >= 9 && rb.velocity.x > 0)
        {
            Collide(ball, objects.Find(o => o.name == (mouth ? "Porteria Derecha" : "LateralD")));
        }
        if (t.position.x <= -9 && rb.velocity.x < 0)
        {
            Collide(ball, objects.Find(o => o.name == (mouth ? "Porteria Izquierda" : "LateralI")));
        }
        if (t.position.y >= 5 && rb.velocity.y > 0)
        {
            Collide(ball, objects.Find(o => o.name == "Arriba"));
        }
        if (t.position.y <= -5 && rb.velocity.y < 0)
        {
            Collide(ball, objects.Find(o => o.name == "Abajo"));
        }
        foreach (GameObject player in team1.Concat(team2).Concat(keepers))
        {
            Contact(ball, player);
        }
        // Only team 1 against team 2 is checked; teammates never collide, and keepers collide only
        // with the ball.
        foreach (GameObject player1 in team1)
        {
            foreach (GameObject player2 in team2)
            {
                Contact(player1, player2);
            }
        }
    }

    // A contact is sent when it begins, not on every frame that it lasts.
    private static void Contact(GameObject a, GameObject b)
    {
        // The tuple keeps the order given, which stays the same because each caller always passes
        // the same object first.
        if (Vector2.Distance(a.transform.position, b.transform.position) > 1)
        {
            touching.Remove((a, b));
        }
        else if (touching.Add((a, b)))
        {
            Collide(a, b);
        }
    }

    private static void Collide(GameObject a, GameObject b)
    {
        a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
        b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
    }

    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Time.deltaTime = 1 / 60f;
        SceneManager.buildSettings.Add(Build);
        SceneManager.LoadScene(0);
        string line;
        // quit is checked before each read, so no line after one that raised Application.quitting
        // is handled.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            if (line.StartsWith("reload "))
            {
                // int.Parse throws on an index that is not a number, which ends Main.
                buttons.Reload(int.Parse(line.Substring(7)));
            }
            else if (line == "exit")
            {
                buttons.Exit();
            }
            else if (line == "")
            {
                // Sixty frames of 1/60 advance the match by one second for each blank line; any
                // other line is ignored.
                for (int i = 0; i < 60; i++)
                {
                    Frame();
                }
                Ball score = ball.GetComponent<Ball>();
                // Prints the two score texts and the ball position to one decimal, for example "1
                // - 0   ball at 3.4, -0.7".
                Console.WriteLine(score.Marcador_equipo_1.text + " - " + score.Marcador_equipo_2.text + "   ball at " + ball.transform.position.x.ToString("0.0") + ", " + ball.transform.position.y.ToString("0.0"));
            }
        }
    }
}

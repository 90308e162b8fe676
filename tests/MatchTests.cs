using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that the tests, which share the stand-in's scene, do not run in parallel.
public class MatchTests
{
    private Ball ball;

    public MatchTests()
    {
        // Plays divides speed by 60, which matches one Update only while deltaTime is 1/60.
        Time.deltaTime = 1 / 60f;
        // Clearing first keeps Match.Build at index 0, whatever earlier tests or Main added.
        SceneManager.buildSettings.Clear();
        SceneManager.buildSettings.Add(Match.Build);
        SceneManager.LoadScene(0);
        ball = Match.ball.GetComponent<Ball>();
    }

    private static void Hit(GameObject target, GameObject other)
    {
        target.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
    }

    [Fact]
    public void WallsSendTheBallBackIntoTheField()
    {
        // A bare object with the wall's name stands for the wall. All four checks act on one ball,
        // each starting from the velocity the previous hit left.
        Hit(Match.ball, new GameObject("LateralD"));
        Assert.True(ball.rb.velocity.x < 0 && ball.rb.velocity.y > 0);
        Hit(Match.ball, new GameObject("LateralI"));
        Assert.True(ball.rb.velocity.x > 0 && ball.rb.velocity.y > 0);
        Hit(Match.ball, new GameObject("Abajo"));
        Assert.True(ball.rb.velocity.y > 0);
        Hit(Match.ball, new GameObject("Arriba"));
        Assert.True(ball.rb.velocity.y < 0);
    }

    [Fact]
    public void AGoalCountsAndPutsEveryoneBack()
    {
        Transform[] all = { ball.transform, ball.jugador1, ball.jugador2, ball.jugador3, ball.jugador4, ball.j1, ball.j2, ball.j3, ball.j4 };
        Vector2[] starts = Array.ConvertAll(all, t => t.position);
        string score = "";
        foreach (string goal in new[] { "Porteria Derecha", "Porteria Izquierda" })
        {
            foreach (Transform t in all)
            {
                t.position = new Vector2(1, 1);
            }
            Hit(Match.ball, new GameObject(goal));
            Assert.Equal(starts, Array.ConvertAll(all, t => t.position));
            Match.ball.SendMessage("Update");
            // The score is read after an Update: the right goal gives "1" + "0" and the left then
            // gives "1" + "1", hence 1011.
            score += ball.Marcador_equipo_1.text + ball.Marcador_equipo_2.text;
        }
        Assert.Equal("1011", score);
    }

    // A bot moves toward the ball, stops within 1 unit of it, kicks it and goes back on an opponent.
    private void Plays(GameObject bot, float speed, GameObject opponent, int least, int most)
    {
        Vector2 start = bot.transform.position;
        float distance = Vector2.Distance(start, ball.transform.position);
        bot.SendMessage("Update");
        // At speed 3 one frame closes the gap by 3/60 = 0.05, compared to four decimals.
        Assert.Equal(distance - speed / 60, Vector2.Distance(bot.transform.position, ball.transform.position), 4);
        // This point is about 0.71 from the origin, where Build places the ball, so it is inside
        // the 1-unit stopping range.
        Vector2 near = new Vector2(0.5f, 0.5f);
        bot.transform.position = near;
        bot.SendMessage("Update");
        Assert.Equal(near, bot.transform.position);
        Hit(bot, Match.ball);
        Assert.InRange(ball.rb.velocity.x, least, most);
        Assert.InRange(ball.rb.velocity.y, least, most);
        Hit(bot, opponent);
        Assert.Equal(start, bot.transform.position);
    }

    [Fact]
    public void Team1BotsKickTowardTheRightGoal()
    {
        GameObject e1 = ball.jugador1.gameObject;
        Plays(e1, e1.GetComponent<Bots>().speed, ball.j1.gameObject, 20, 99);
    }

    [Fact]
    public void Team2BotsKickTowardTheLeftGoal()
    {
        GameObject t1 = ball.j1.gameObject;
        Plays(t1, t1.GetComponent<Bot2>().speed, ball.jugador1.gameObject, -99, -20);
    }

    [Fact]
    public void KeepersSendOnlyTheBallBack()
    {
        Hit(Match.keepers[0], Match.ball);
        Assert.True(ball.rb.velocity.x > 0 && ball.rb.velocity.y > 0);
        Hit(Match.keepers[1], Match.ball);
        Vector2 velocity = ball.rb.velocity;
        Assert.True(velocity.x < 0 && velocity.y < 0);
        Hit(Match.keepers[0], ball.jugador1.gameObject);
        Hit(Match.keepers[1], ball.j1.gameObject);
        Assert.Equal(velocity, ball.rb.velocity);
    }

    [Fact]
    public void ReloadStartsANewMatchOnlyFromTheBuildSettings()
    {
        Hit(Match.ball, new GameObject("Porteria Derecha"));
        // Only index 0 is registered, so 7 must leave the scene and its score of 1 as they were.
        Match.buttons.Reload(7);
        Match.ball.SendMessage("Update");
        Assert.Equal("1", Match.ball.GetComponent<Ball>().Marcador_equipo_1.text);
        // Index 0 rebuilds the scene, so Match.ball is read again to reach the new ball.
        Match.buttons.Reload(0);
        Match.ball.SendMessage("Update");
        Assert.Equal("0", Match.ball.GetComponent<Ball>().Marcador_equipo_1.text);
    }

    [Fact]
    public void ExitStopsTheMatch()
    {
        // If the loop went on after exit, the blank line would run sixty frames and print a score
        // line, so empty output shows that it stopped.
        Console.SetIn(new StringReader("exit\n\n"));
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Match.Main();
        Assert.Equal("", output.ToString());
    }
}

/*
 * Checks the fish game's scripts and the cuber and wall scenes by driving them through Program's
 * own commands and then reading the scene. xUnit builds a new ScriptTests for each test, so the
 * constructor's FishScene call gives every test a freshly cleared scene with its first frame
 * already run. Every test shares Program's static uim and buttons, which that call replaces.
 * Timings follow Time.deltaTime of 0.02 s, so "wait 2" is 100 frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// What the scripts do, each through the example's own scene and commands
public class ScriptTests
{
    private UIManager uim;
    private Transform fish, shark, cam;

    public ScriptTests()
    {
        Program.FishScene();
        // The UIManager is found in the scene because Program keeps its own reference private.
        uim = Object.FindObjectOfType<UIManager>();
        fish = uim.player.transform;
        shark = Object.FindObjectOfType<SharkMovement>().transform;
        cam = Object.FindObjectOfType<CameraScript>().transform;
    }

    /// <summary>
    /// Returns the state after the last command, or an empty string when given none; an unknown
    /// command returns its "unknown command" text, so a typo shows up in the failed assertion.
    /// </summary>
    private static string Run(params string[] commands)
    {
        string state = "";
        foreach (string command in commands)
            state = Program.Command(command);
        return state;
    }

    /// <summary>
    /// Searches Engine.scene directly rather than FindGameObjectsWithTag, so it also finds food
    /// hidden by eating. Exact float comparison holds because FishScene places food at whole
    /// numbers and nothing moves it. First throws if no food matches.
    /// </summary>
    private static GameObject Food(float x, float z) => Engine.scene.First(g => g.tag == "food" && g.transform.position.x == x && g.transform.position.z == z);

    /// <summary>
    /// Looked up on each use; the image sits on the Win panel's GameObject.
    /// </summary>
    private static Image Slide => Object.FindObjectOfType<SlideShow>().img;

    [Fact]
    public void MainMenuAloneAtStartAndNothingMoves()
    {
        // Before play, the button presses, the keys and 100 frames leave the fish, shark and
        // camera at their FishScene start positions.
        Assert.StartsWith("Main menu | Score :0 | progress 0.00 | fish (290.00, 0.00, 0.00) shown | shark (290.00, 0.00, -20.00) | camera (290.00, 5.00, -10.00)",
            Run("press forward", "axis Vertical 1", "axis Horizontal 1", "wait 2"));
        Assert.False(uim.hudPanel.activeSelf || uim.gameOverPanel.activeSelf || uim.gameWinPanel.activeSelf);
    }

    [Fact]
    public void PlayShowsHudAndRunsTheGame()
    {
        Assert.StartsWith("HUD |", Run("play"));
        Assert.True(uim.gm.gameStart);
        Assert.False(uim.mainMenu.activeSelf);
    }

    [Fact]
    public void ButtonClimbsToOneInASecondAndFallsBack()
    {
        MobileInput forward = Program.buttons["forward"];
        Run("press forward", "press left", "wait 0.5");
        // The button climbs about 1 per second, so 25 frames bring it to about 0.5.
        Assert.InRange(forward.ForwardClick(), 0.48f, 0.52f);
        Run("wait 0.5");
        Assert.InRange(forward.ForwardClick(), 0.98f, 1.02f);
        Assert.InRange(Program.buttons["left"].LeftClick(), -1.02f, -0.98f);
        Run("wait 1");
        Assert.InRange(forward.ForwardClick(), 0.98f, 1.02f); // held at 1
        Run("release forward", "wait 1.1");
        // After release it falls at the same rate, so 1.1 s takes it from 1 back to about 0.
        Assert.InRange(forward.x, -0.02f, 0.02f);
    }

    [Fact]
    public void ForwardSwimsAtMoveSpeedAndRightSteers()
    {
        Run("play", "press forward", "wait 2");
        Assert.InRange(fish.position.z, 29f, 31f); // about a second at 20, after a second's climb
        Assert.Equal(290f, fish.position.x);
        Assert.InRange(uim.player.GetComponent<Animator>().GetFloat("Move"), 1f, 1.02f);
        Run("press right", "wait 0.5");
        Assert.InRange(fish.position.x, 291f, 292f);
    }

    [Fact]
    public void SteeringStaysInTheLaneAndOutsideItTheFishIsNudgedBack()
    {
        Run("play", "press forward", "press right", "wait 5");
        Assert.InRange(fish.position.x, 305f, 305.25f);
        fish.position = new Vector3(270, 0, fish.position.z);
        Run("release right", "press left", "wait 1");
        // Fifty frames at 0.01 each take x from 270 to 270.5, even with left pressed.
        Assert.InRange(fish.position.x, 270.49f, 270.51f); // 0.01 a frame back, not steered
    }

    [Fact]
    public void SwimmingBackwardsDoesNothing()
    {
        Program.buttons["forward"].negate = -1;
        Run("play", "press forward", "press right", "wait 2");
        // With negate at -1 the forward button reads negative.
        Assert.Equal(new Vector3(290, 0, 0), fish.position);
        Assert.Equal(0f, uim.player.GetComponent<Animator>().GetFloat("Move"));
    }

    [Fact]
    public void SharkFollowsASwimmingFishAndDriftsWithTheKeyboard()
    {
        Run("axis Horizontal 1", "play", "press forward", "wait 3");
        // The shark keeps roughly its 20-unit start gap behind the fish.
        Assert.InRange(shark.position.z, fish.position.z - 21f, fish.position.z - 19f);
        Assert.Equal(290f, shark.position.x); // no drift without Vertical
        Run("axis Vertical 1", "wait 1");
        Assert.InRange(shark.position.x, 290.5f, 291f);
        Assert.True(uim.player.activeSelf);
    }

    [Fact]
    public void CameraFollowsSmoothlyAtItsStartOffset()
    {
        Run("play", "press forward", "wait 3");
        Assert.InRange(cam.position.z, fish.position.z - 15f, fish.position.z - 11f); // lagging behind
        Run("release forward", "wait 2.5");
        Assert.Equal(5f, cam.position.y);
        // Once the fish stops, the camera settles at its FishScene start offset: 5 up and 10
        // behind.
        Assert.Equal(fish.position.z - 10f, cam.position.z, 0.01f);
    }

    [Fact]
    public void EatingFoodHidesItAndScores()
    {
        // The food at z 30 lies on the path. The food at x 280 is 10 to the side, beyond the
        // 1-unit reach of two unit boxes.
        Assert.Contains("| Score :1 |", Run("play", "press forward", "wait 3"));
        Assert.False(Food(290, 30).activeSelf);
        Assert.True(Food(280, 60).activeSelf);
        Assert.Contains("| Score :2 |", Run("wait 3"));
    }

    [Fact]
    public void ProgressIsDistanceSwumOverTheLaneLength()
    {
        Run("play", "press forward", "wait 2", "release forward", "wait 2.5");
        Assert.InRange(fish.position.z, 30f, 50f);
        // 336 is the Finish wall's z in FishScene. A fish at z 40 gives about 0.119.
        Assert.Equal(fish.position.z / 336f, uim.progressBar.value, 0.0001f);
    }

    [Fact]
    public void SharkCatchingAFishThatStopsIsGameOver()
    {
        // After one second of swimming the fish stops near z 10. The shark's -0.5 offset lets its
        // box reach the fish's box.
        Assert.StartsWith("Game Over |", Run("play", "press forward", "wait 1", "release forward", "wait 6"));
        Assert.False(uim.player.activeSelf);
        Assert.False(uim.gm.gameStart);
        Vector3 caught = shark.position;
        Run("wait 1");
        Assert.Equal(caught, shark.position);
    }

    [Fact]
    public void FinishWallWinsAndShowsEachTipInTurn()
    {
        // Eighteen seconds is enough to reach the wall at z 336: about 10 units in the climbing
        // second, then 20 in each second after.
        Assert.StartsWith("Win |", Run("play", "press forward", "wait 18"));
        Assert.False(uim.gm.gameStart);
        Assert.Equal("tip 1", Slide.overrideSprite.name);
        Assert.InRange(Slide.alpha, 0.1f, 0.9f); // fading in
        // changeSlidetimer is 5 s in FishScene, so each wait of 5 advances one tip.
        Assert.EndsWith("slide tip 2", Run("wait 5"));
        Assert.EndsWith("slide tip 3", Run("wait 5"));
    }

    [Fact]
    public void SlideshowStopsOnItsLastTip()
    {
        Run("play", "press forward", "wait 18", "wait 30");
        Assert.Equal("tip 3", Slide.overrideSprite.name);
        Assert.True(Slide.enabled);
        Assert.Equal(1f, Slide.alpha); // the last tip is not faded out
    }

    private void AssertRestarted()
    {
        Assert.StartsWith("HUD | Score :0 |", Program.State());
        // "food 8 of 8" counts the five foods on the path plus the three beside it, all shown
        // again. "slide -" means the slide image is disabled.
        Assert.EndsWith("fish (290.00, 0.00, 0.00) shown | shark (290.00, 0.00, -20.00) | camera (290.00, 5.00, -10.00) | food 8 of 8 | slide -", Program.State());
        Assert.True(uim.gm.gameStart);
        Assert.All(Program.buttons.Values, b => Assert.Equal(0f, b.x));
        Run("press forward", "wait 3");
        Assert.True(fish.position.z > 40f); // the game runs again
    }

    [Fact]
    public void RestartAfterGameOver()
    {
        Run("play", "press forward", "wait 4", "release forward", "wait 6", "restart");
        AssertRestarted();
        // About 50 units swum over the 336-unit lane gives roughly 0.15.
        Assert.InRange(uim.progressBar.value, 0.1f, 0.2f); // the progress bar runs again
    }

    [Fact]
    public void RestartAfterWin()
    {
        Run("play", "press forward", "wait 18", "restart");
        AssertRestarted();
        Assert.False(Slide.enabled);
        Run("wait 5");
        Assert.False(Slide.enabled); // the slideshow does not go on
    }

    [Fact]
    public void EaterRestartBringsTheLastFoodBack()
    {
        Run("play", "press forward", "wait 6");
        Assert.False(Food(290, 30).activeSelf);
        Assert.False(Food(290, 90).activeSelf);
        uim.player.GetComponent<Eater>().Restart();
        Assert.True(Food(290, 90).activeSelf);
        Assert.False(Food(290, 30).activeSelf);
    }

    [Fact]
    public void CuberStacksFiveByFiveCubesWithRigidbodies()
    {
        Program.Main(new[] { "cuber" });
        // Skip(1) passes over the Cuber object, which is the scene's only object before the first
        // frame.
        GameObject[] cubes = Engine.scene.Skip(1).ToArray();
        Assert.Equal(25, cubes.Length);
        Assert.All(cubes, c => Assert.NotNull(c.GetComponent<Rigidbody>()));
        // x is the outer loop starting at 10 and y the inner loop from 0, so the cubes are made
        // column by column.
        Assert.Equal(from x in Enumerable.Range(10, 5) from y in Enumerable.Range(0, 5) select new Vector3(x, y, 0), cubes.Select(c => c.transform.position));
    }

    [Fact]
    public void PrefabWallCopiesItsBrickFiveByFive()
    {
        Program.Main(new[] { "wall" });
        // Skip(2) passes over the Brick prefab and the PrefabWall object.
        GameObject[] bricks = Engine.scene.Skip(2).ToArray();
        Assert.All(bricks, b => Assert.Equal("Brick(Clone)", b.name));
        Assert.All(bricks, b => Assert.NotNull(b.GetComponent<Collider>()));
        // z is the outer range, yet it sets y, so each row of five bricks runs along x before the
        // next row up.
        Assert.Equal(from z in Enumerable.Range(0, 5) from i in Enumerable.Range(0, 5) select new Vector3(i, z, 0), bricks.Select(b => b.transform.position));
    }
}

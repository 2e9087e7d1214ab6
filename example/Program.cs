// The example: the host's part, what the Unity player and a scene file would do. It builds the scene in code,
// sets what Unity's Inspector would set, runs the frames and passes on the user's clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Filled by FishScene, which replaces each entry, so commands and tests always reach the
    /// buttons of the current scene.
    /// </summary>
    public static Dictionary<string, MobileInput> buttons = new Dictionary<string, MobileInput>();
    private static UIManager uim;

    // fish (commands from standard input), cuber or wall
    public static void Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "fish";
        if (scene == "cuber")
        {
            Engine.Clear();
            new GameObject("Cuber").AddComponent<Cuber>();
            // Skips the Cuber object itself, leaving only what its first frame made.
            PrintMade(1);
        }
        else if (scene == "wall")
        {
            Engine.Clear();
            GameObject brick = GameObject.CreatePrimitive(PrimitiveType.Cube); // the prefab
            brick.name = "Brick";
            brick.transform.position = new Vector3(0, 0, -5);
            new GameObject("PrefabWall").AddComponent<PrefabWall>().brick = brick.transform;
            // Skips the Brick prefab and the PrefabWall object, which come first in the scene.
            PrintMade(2);
        }
        else
        {
            FishScene();
            Console.WriteLine(State());
            string line;
            // Reads commands until standard input ends, printing the state after each.
            while ((line = Console.ReadLine()) != null)
                Console.WriteLine(Command(line));
        }
    }

    // Runs the first frame and prints the objects made in it, past the first few of the scene
    private static void PrintMade(int skip)
    {
        // Scripts run Start in their first frame, so objects they make there exist only after
        // this.
        Engine.Frame();
        foreach (GameObject made in Engine.scene.Skip(skip))
            Console.WriteLine(made.name + " " + made.transform.position + (made.GetComponent<Rigidbody>() != null ? " Rigidbody" : ""));
    }

    // The fish game's scene, as its scene file would hold it, and its first frame
    public static void FishScene()
    {
        Engine.Clear();
        GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.foodItems = new List<GameObject>(); // what Unity's serializer gives
        uim = new GameObject("UIManager").AddComponent<UIManager>();
        uim.gm = gm;
        new GameObject("ScoreManager").AddComponent<ScoreManager>().uim = uim;
        uim.mainMenu = new GameObject("Main menu");
        uim.gameOverPanel = new GameObject("Game Over");
        uim.gameWinPanel = new GameObject("Win");
        uim.hudPanel = new GameObject("HUD");
        uim.progressBar = uim.hudPanel.AddComponent<Slider>();
        uim.scoreText = uim.hudPanel.AddComponent<Text>();
        uim.scoreText.text = "Score :0";

        GameObject fish = Thing("Fish", "Player", 290, 0);
        fish.AddComponent<Animator>();
        Movement movement = fish.AddComponent<Movement>();
        fish.AddComponent<Eater>();
        movement.moveSpeed = 20;
        foreach (string name in new[] { "forward", "left", "right" })
        {
            buttons[name] = new GameObject(name).AddComponent<MobileInput>();
            // Only the left button gets -1, so only its value runs negative.
            buttons[name].negate = name == "left" ? -1 : 1;
        }
        movement.forwardMove = buttons["forward"];
        movement.leftTurn = buttons["left"];
        movement.rightTurn = buttons["right"];

        SharkMovement shark = Thing("Shark", "enemy", 290, -20).AddComponent<SharkMovement>();
        shark.playerPos = fish.transform;
        shark.offSet = new Vector3(0, 0, -0.5f); // close enough to touch a fish that stops

        CameraScript cam = new GameObject("Camera").AddComponent<CameraScript>();
        // 5 above and 10 behind the fish at (290, 0, 0); the tests expect the camera to settle
        // back to this offset.
        cam.transform.position = new Vector3(290, 5, -10);
        cam.fish = fish.transform;
        cam.smothing = 5;

        SlideShow ss = new GameObject("SlideShow").AddComponent<SlideShow>();
        ss.img = uim.gameWinPanel.AddComponent<Image>();
        ss.sprites = new[] { new Sprite { name = "tip 1" }, new Sprite { name = "tip 2" }, new Sprite { name = "tip 3" } }; // blank art
        ss.changeSlidetimer = 5;

        // food on the fish's path and beside it, and the Finish wall across the lane, 336 ahead
        foreach (int z in new[] { 30, 90, 150, 210, 270 })
            Thing("Food", "food", 290, z);
        foreach (int z in new[] { 60, 120, 180 })
            Thing("Food", "food", 280, z);
        // Width 40 spans x from 270 to 310 around the lane's centre at 290.
        Thing("Wall", "Finish", 290, 336).GetComponent<Collider>().size = new Vector3(40, 10, 1);
        Engine.Frame();
    }

    // A tagged object with a unit box collider at (x, 0, z)
    private static GameObject Thing(string name, string tag, float x, float z)
    {
        GameObject thing = new GameObject(name) { tag = tag };
        thing.transform.position = new Vector3(x, 0, z);
        thing.AddComponent<Collider>();
        return thing;
    }

    // Runs one of the user's commands and returns the state after it
    public static string Command(string line)
    {
        // Extra spaces are dropped, so a blank line gives the empty verb and is reported unknown.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = w.Length > 0 ? w[0] : "";
        float value = 0;
        // Each verb needs its exact word count; anything else falls through to unknown.
        if (verb == "play" && w.Length == 1)
            uim.Play();
        else if (verb == "restart" && w.Length == 1)
            uim.Restart();
        else if (verb == "press" && w.Length == 2 && buttons.ContainsKey(w[1]))
            buttons[w[1]].OnPointerDown(new PointerEventData());
        else if (verb == "release" && w.Length == 2 && buttons.ContainsKey(w[1]))
            buttons[w[1]].OnPointerUp(new PointerEventData());
        else if (verb == "axis" && w.Length == 3 && float.TryParse(w[2], out value))
            Input.axes[w[1]] = value;
        else if (verb == "wait" && w.Length == 2 && float.TryParse(w[1], out value))
            for (int i = 0; i < Math.Round(value / Time.deltaTime); i++)
                Engine.Frame();
        else
            return "unknown command: " + line;
        return State();
    }

    // The panel shown, score, progress, fish / shark / camera, food left and the slide shown
    public static string State()
    {
        // The first active of the four, or - when none is.
        GameObject panel = new[] { uim.mainMenu, uim.hudPanel, uim.gameOverPanel, uim.gameWinPanel }.FirstOrDefault(p => p.activeSelf);
        Image slide = Object.FindObjectOfType<SlideShow>().img;
        return $"{panel?.name ?? "-"} | {uim.scoreText.text} | progress {uim.progressBar.value:F2}"
            + $" | fish {uim.player.transform.position} {(uim.player.activeSelf ? "shown" : "hidden")}"
            + $" | shark {Object.FindObjectOfType<SharkMovement>().transform.position}"
            + $" | camera {Object.FindObjectOfType<CameraScript>().transform.position}"
            + $" | food {GameObject.FindGameObjectsWithTag("food").Length} of {uim.gm.foodItems.Count}"
            + $" | slide {(slide.enabled ? slide.overrideSprite?.name : "-")}";
    }
}

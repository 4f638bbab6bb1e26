using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds the scenes in code, as a scene load would, and passes on the
/// player's typed text, clicks and time. One command a line on standard input.
/// </summary>
public static class Host
{
    public static readonly string[] Codes = { "AMBER", "BIRCH", "CEDAR", "DUSKY", "EMBER" };
    static readonly string[] Sounds = { "NightdreamMusic", "RipplesMusic", "Unlock", "Reset", "UI2", "SceneSwitch" };
    /// <summary>
    /// Buttons of the current scene, by object name. The map is cleared on each scene build, so a
    /// click can only name buttons that still exist.
    /// </summary>
    static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

    public static void Main()
    {
        Console.WriteLine(Start());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>Starts the engine afresh, with the sounds kept across scenes, and loads the menu.</summary>
    public static string Start()
    {
        // Clears every object and pending Invoke and sets game time to zero, so a second Start
        // acts like a fresh launch. Saved preferences live in a file and are left as they are.
        Engine.Start(BuildScene);
        GameObject audio = new GameObject("AudioManager");
        // AddComponent on an active object runs Awake at once, which marks the object kept, so the
        // sources added below survive every later scene load.
        AudioManager manager = audio.AddComponent<AudioManager>();
        manager.sounds = Sounds.Select(name =>
        {
            AudioSource source = audio.AddComponent<AudioSource>();
            source.clip = new AudioClip { name = name };
            return source;
        }).ToArray();
        SceneManager.LoadSceneAsync("Main - Menu", LoadSceneMode.Single);
        Engine.Pass(0);
        return Screen();
    }

    /// <summary>Runs one command (type TEXT, click NAME, wait SECONDS) and returns the screen.</summary>
    public static string Run(string line)
    {
        // Splits at the first space only, so typed text may itself contain spaces; a bare word
        // gets an empty argument.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        InputHandler menu = UnityEngine.Object.FindObjectOfType<InputHandler>();
        // Typing needs an active InputHandler, so in a chapter scene a type command falls through
        // to the unknown reply.
        if (words[0] == "type" && menu != null)
        {
            menu.stringField.text = argument;
            menu.stringField.onEndEdit.Invoke(argument);
        }
        else if (words[0] == "click" && buttons.TryGetValue(argument, out Button button))
        {
            // A locked or hidden button is ignored silently, yet the command still counts as known
            // and returns the screen.
            if (button.gameObject.activeSelf && button.interactable)
            {
                button.onClick.Invoke();
            }
        }
        else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Pass(seconds);
        }
        else
        {
            return "Unknown here: " + line;
        }
        // Runs any scene load asked for during the command, so click ExitButton shows the menu in
        // the same reply, while a chapter load that comes two seconds after its button has to wait
        // for a wait command.
        Engine.Pass(0);
        return Screen();
    }

    /// <summary>The scene's name, then the menu's field, buttons, candle and credits, or each node of a chapter.</summary>
    static string Screen()
    {
        List<string> lines = new List<string> { "[" + SceneManager.GetActiveScene().name + "]" };
        InputHandler menu = UnityEngine.Object.FindObjectOfType<InputHandler>();
        if (menu != null)
        {
            lines.Add("code field: \"" + menu.stringField.text + "\"");
            foreach (Button button in new[] { menu.partOneButton, menu.partTwoButton, menu.partThreeButton, menu.partFourButton })
            {
                lines.Add(button.name + ": " + (button.interactable ? "open" : "locked"));
            }
            lines.Add("partFiveButton: " + (menu.partFiveButton.activeSelf ? "open" : "hidden"));
            lines.Add("candle: " + (menu.candleFlame.activeSelf ? "lit" : "out"));
            lines.Add("credits: " + (menu.credits.activeSelf ? "shown" : "hidden"));
        }
        foreach (GameObject node in GameObject.FindGameObjectsWithTag("GameNodes"))
        {
            gnScript script = node.GetComponent<gnScript>();
            lines.Add(node.name + ": Ready " + script.Ready + ", Active " + script.Active);
        }
        return string.Join(Environment.NewLine, lines);
    }

    static void BuildScene(string scene)
    {
        // Without this, MenuButton's Dictionary.Add would throw on a second visit to a scene,
        // since the button names repeat.
        buttons.Clear();
        if (scene == "Main - Menu")
        {
            GameObject handlerObject = new GameObject("InputHandler");
            // Kept inactive while the fields are filled, so that the handler's Awake, run by
            // SetActive(true) below, sees them all.
            handlerObject.SetActive(false);
            InputHandler handler = handlerObject.AddComponent<InputHandler>();
            handler.MainMenu = new GameObject("MainMenu").AddComponent<Canvas>();
            handler.stringField = new GameObject("codeField").AddComponent<InputField>();
            handler.candleFlame = new GameObject("candleFlame");
            handler.partOneButton = MenuButton("partOneButton");
            handler.partTwoButton = MenuButton("partTwoButton");
            handler.partThreeButton = MenuButton("partThreeButton");
            handler.partFourButton = MenuButton("partFourButton");
            handler.partFiveButton = MenuButton("partFiveButton").gameObject;
            handler.credits = MenuButton("creditsButton").gameObject;
            // The scene holds the credits hidden: Awake only ever shows them.
            handler.credits.SetActive(false);
            handler.Password1 = Codes[0];
            handler.Password2 = Codes[1];
            handler.Password3 = Codes[2];
            handler.Password4 = Codes[3];
            handler.Password5 = Codes[4];
            handlerObject.SetActive(true);
            return;
        }
        gnHandler game = new GameObject("gnHandler").AddComponent<gnHandler>();
        game.NodeCollection = new GameObject("NodeCollection");
        // The tag is set before gnScript is added, so the node already carries it when that
        // component wakes.
        for (int i = 1; i <= 4; i++)
        {
            new GameObject("node" + i) { tag = "GameNodes" }.AddComponent<gnScript>();
        }
        MenuButton("ExitButton");
        Button start = new GameObject("startButton").AddComponent<Button>();
        start.onClick.AddListener(game.startGame);
        buttons.Add(start.name, start);
    }

    /// <summary>A button whose MenuButtonScript acts on its own name when clicked.</summary>
    static Button MenuButton(string name)
    {
        GameObject buttonObject = new GameObject(name);
        Button button = buttonObject.AddComponent<Button>();
        MenuButtonScript script = buttonObject.AddComponent<MenuButtonScript>();
        script.Button = button;
        button.onClick.AddListener(script.TriggerButton);
        buttons.Add(name, button);
        return button;
    }
}

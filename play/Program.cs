// The start program: does the Unity player's part in a console. It loads "Main Menu", runs frames and passes
// typed commands to the scene, one a line: click NAME, type NAME TEXT, wait SECONDS, quit. After each command
// time runs on until nothing more is scheduled, then it prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

using Object = UnityEngine.Object;

public class ConsolePlayer
{
    // Game time that one command may run on for, so that no repeat can hang it.
    const float MAX_SECONDS_A_COMMAND = 120;

    /// <summary>
    /// Set by the quit command or by Application.quitting; once true, Run prints no screen, RunFor
    /// stops framing and Main reads no more lines.
    /// </summary>
    public bool quit;

    /// <summary>
    /// Scenes are registered first because LoadScene only records the name; Main Menu is built at
    /// the start of the next frame.
    /// </summary>
    public ConsolePlayer()
    {
        Scenes.Register();
        Application.quitting += () => quit = true;
        SceneManager.LoadScene("Main Menu");
    }

    public static void Main()
    {
        ConsolePlayer player = new ConsolePlayer();
        // This first call runs that frame and what the menu schedules, so the opening screen
        // prints before any input.
        Console.Write(player.Run("wait 0"));
        string line;
        while (!player.quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(player.Run(line));
        }
    }

    // Runs one command and returns what it printed: the ad and sound lines, then the screen.
    public string Run(string command)
    {
        // Output is buffered for the command, so lines scripts print (ads, sounds) come ahead of
        // the screen; the finally restores the console even when a command throws.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // Only the first space splits, so the argument keeps inner spaces; an empty or unknown
            // word gives the help text.
            string[] words = command.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1] : "";
            string error = words[0] switch
            {
                "click" => Click(argument),
                "type" => Type(argument),
                "wait" => float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) ? RunFor(seconds) : "Wait how many seconds?",
                "quit" => Quit(),
                _ => "Commands: click NAME, type NAME TEXT, wait SECONDS, quit",
            };
            // An error returns its message alone: no frames run and no screen is printed.
            if (error != null)
            {
                return error + "\n";
            }
            if (!quit)
            {
                // RunFor(0) still runs a frame and goes on while a scene load or timer is pending,
                // so a click's loads, Invokes and coroutines settle before the screen is read.
                RunFor(0);
                output.Write(Screen());
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    string Click(string name)
    {
        Button[] buttons = Object.FindObjectsOfType<Button>().Where(b => b.name == name).ToArray();
        // Names repeat (each token has two buttons of its name), so the first interactable one is
        // pressed; the message tells a missing name from a disabled one.
        Button button = buttons.FirstOrDefault(b => b.interactable);
        if (button == null)
        {
            return buttons.Length == 0 ? $"There is no {name} here." : $"{name} can't be pressed now.";
        }
        button.onClick.Invoke();
        return null;
    }

    string Type(string argument)
    {
        string[] words = argument.Split(' ', 2);
        InputField field = Object.FindObjectsOfType<InputField>().FirstOrDefault(f => f.name == words[0]);
        if (field == null)
        {
            return $"There is no field {words[0]} here.";
        }
        field.text = words.Length > 1 ? words[1] : "";
        return null;
    }

    string Quit()
    {
        quit = true;
        return null;
    }

    string RunFor(float seconds)
    {
        // Frames run until game time reaches end and nothing is Busy, capped at end plus
        // MAX_SECONDS_A_COMMAND: wait 1 at time 5 runs to at least 6 and stops by about 126 even
        // while an InvokeRepeating keeps a timer.
        float end = Time.time + seconds;
        do
        {
            Engine.Frame();
        }
        while (!quit && (Time.time < end || Engine.Busy) && Time.time < end + MAX_SECONDS_A_COMMAND);
        return null;
    }

    static string Screen()
    {
        StringWriter screen = new StringWriter();
        foreach (Transform shown in Object.FindObjectsOfType<Transform>())
        {
            if (shown.GetComponent<Text>() is Text text && text.text != "")
            {
                screen.WriteLine($"{text.name}: {text.text}");
            }
            if (shown.GetComponent<InputField>() is InputField field)
            {
                screen.WriteLine($"{field.name}: [{field.text}]");
            }
            if (shown.GetComponent<CanvasGroup>() is CanvasGroup splash && splash.alpha > 0)
            {
                screen.WriteLine($"Splash: {splash.alpha:0.00}");
            }
            if (shown.GetComponent<VideoPlayer>() is VideoPlayer video && video.clip != null)
            {
                screen.WriteLine($"Video: {video.clip.name}, {(video.isPlaying ? "playing" : "paused")}");
            }
            if (shown.GetComponent<Rotator>() != null)
            {
                screen.WriteLine($"Rotator: {shown.eulerAngles.x:0}, {shown.eulerAngles.y:0}, {shown.eulerAngles.z:0}");
            }
            if (shown.GetComponent<MyDice>() is MyDice dice)
            {
                // FindIndex gives -1 when no face is active, so face becomes 0 and prints as "-".
                int face = Array.FindIndex(dice.diceAnimations, f => f.activeSelf) + 1;
                string side = dice.diceTransform.anchoredPosition.y < 0 ? "bottom" : "top";
                screen.WriteLine($"Dice: {(face == 0 ? "-" : face)}, at the {side}, border {ColorName(shown.parent.GetComponent<Image>().color)}");
            }
        }
        GameManager game = Object.FindObjectOfType<GameManager>();
        if (game != null)
        {
            screen.WriteLine("Lit: " + string.Join(", ", game.homeFrames.Where(f => f.activeSelf).Select(f => f.name)));
            foreach (var tokens in Object.FindObjectsOfType<BoardTokens>().GroupBy(t => t.boardTokenColor))
            {
                screen.WriteLine($"{Scenes.ColorName(tokens.Key)} tokens: " + string.Join(", ", tokens.Select(Place)));
            }
        }
        // Distinct lists a token's two same-named buttons once.
        screen.WriteLine("Buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Where(b => b.interactable).Select(b => b.name).Distinct()));
        return screen.ToString();
    }

    /// <summary>
    /// -1 reads as yard, MAX_NUMBER_FOR_HOME as home, and any other value as the index on the
    /// colour's path.
    /// </summary>
    static string Place(BoardTokens token) =>
        token.tokenPositionValue == -1 ? "yard" : token.tokenPositionValue == Constants.MAX_NUMBER_FOR_HOME ? "home" : "box " + token.tokenPositionValue;

    static string ColorName(Color color)
    {
        // Same order as SEAT_COLORS, so an exact match names that seat; any other colour prints as
        // white.
        Color[] values = { Color.blue, Color.yellow, Color.green, Color.red };
        int index = Array.IndexOf(values, color);
        return index < 0 ? "white" : Scenes.ColorName(Scenes.SEAT_COLORS[index]);
    }
}

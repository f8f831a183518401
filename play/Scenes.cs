// The two scenes that the scripts load by name, built in code with the objects, components, field values and
// button wiring that the scene files would hold. There is no art: the clips are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Scenes
{
    // The seats in turn order.
    public static readonly BoardTokenColor[] SEAT_COLORS = { BoardTokenColor.BLUE, BoardTokenColor.YELLOW, BoardTokenColor.GREEN, BoardTokenColor.RED };

    /// <summary>
    /// Lower-cases the enum name, e.g. BLUE gives "blue", used in object names and in the
    /// GameManager field names passed to Set.
    /// </summary>
    public static string ColorName(BoardTokenColor color) => color.ToString().ToLower();

    /// <summary>
    /// Must run before the first LoadScene, since Engine looks up the builder by name when the load
    /// happens.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Main Menu", MainMenu);
        Engine.RegisterScene("Ludo", Ludo);
    }

    /// <summary>
    /// Engine activates the new root objects only after this builder returns, so every field set
    /// below is in place before any Awake or OnEnable runs.
    /// </summary>
    static void MainMenu()
    {
        AddAudioHandler();
        Transform canvas = Make("Canvas").transform;

        MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
        menu.adsHandler = Make("AdsHandler").AddComponent<AdsHandler>();
        AddButton("Play", canvas, menu.OnPlayClicked);
        AddButton("Single Player", canvas, menu.OnSinglePlayerClick);
        AddButton("Two Players", canvas, menu.OnTwoPlayerClick);
        AddButton("Three Players", canvas, menu.OnThreePlayerClick);
        AddButton("Four Players", canvas, menu.OnFourPlayerClick);

        // The name window starts inactive, so it, its fields and its buttons are neither found nor
        // listed, and its SelectionManager gets no Awake, until a script turns it on.
        menu.nameScreen = Make("Name Window", canvas, false);
        SelectionManager selection = menu.selectionManager = menu.nameScreen.AddComponent<SelectionManager>();
        selection.headerText = AddText("Header", menu.nameScreen.transform, "Enter the names");
        InputField[] fields = Enumerable.Range(1, 4).Select(i => Add<InputField>("Name" + i, menu.nameScreen.transform)).ToArray();
        // The arrays share the same four fields, each a prefix: twoPlayers is Name1 and Name2, and
        // fourPlayers is all of them.
        selection.singlePlayer = fields.Take(1).ToArray();
        selection.twoPlayers = fields.Take(2).ToArray();
        selection.threePlayers = fields.Take(3).ToArray();
        selection.fourPlayers = selection.allPlayers = fields;
        AddButton("Start", menu.nameScreen.transform, selection.StartGame);
        AddButton("Close", menu.nameScreen.transform, selection.CloseWindow);

        UIHandler screens = Make("UIHandler").AddComponent<UIHandler>();
        screens.allScreen = Enumerable.Range(1, 3).Select(i => AddText("Screen" + i, canvas, "Screen " + i).gameObject).ToArray();
        AddButton("Next", canvas, screens.NextScreen);
        AddButton("Previous", canvas, screens.PreviousScreen);
        screens.canvasGroup = Add<CanvasGroup>("Splash", canvas);

        VideoManager videos = Make("VideoManager").AddComponent<VideoManager>();
        videos.adsHandler = Make("AdMobHandler").AddComponent<AdMobHandler>();
        videos.videoPlayer = Add<VideoPlayer>("Video", canvas);
        // Clips carry only a name; there is no video data.
        videos.videoClips = Enumerable.Range(1, 3).Select(i => new VideoClip { name = "Clip " + i }).ToArray();
        AddButton("Next Video", canvas, videos.PlayNext);
        AddButton("Previous Video", canvas, videos.PlayPrevious);
        AddButton("Pause", canvas, videos.Pause);
        AddButton("Resume", canvas, videos.Resume);
        AddButton("Quit", canvas, videos.Quit);

        Add<Rotator>("Rotator", canvas);
    }

    static void Ludo()
    {
        AddAudioHandler();
        Transform canvas = Make("Canvas").transform;

        GameManager game = Add<GameManager>("GameManager", canvas);
        game.ad = Make("AdMobHandler").AddComponent<AdMobHandler>();
        AddButton("Hide Ads", canvas, game.ad.HideAds);
        AddButton("Show Ads", canvas, game.ad.ShowAds);

        // Each colour's start box is 13 boxes after the last seat's, its star 8 after its start.
        Transform board = Make("Board", canvas).transform;
        // Start boxes fall at 0, 13, 26 and 39, and stars at 8, 21, 34 and 47; all other track
        // boxes are plain.
        Box[] track = Enumerable.Range(0, 52).Select(i => AddBox("Box" + i, board, i % 13 == 0 ? BoxType.Start : i % 13 == 8 ? BoxType.Star : BoxType.None)).ToArray();
        for (int seat = 0; seat < SEAT_COLORS.Length; seat++)
        {
            string color = ColorName(SEAT_COLORS[seat]);
            // A path is 51 track boxes from the seat's start, e.g. yellow runs 13 to 51 then 0 to
            // 11. Five home boxes of its own and its winner box follow, making 57 boxes with
            // indices 0 to 56.
            List<Box> path = Enumerable.Range(0, 51).Select(i => track[(13 * seat + i) % 52]).ToList();
            path.AddRange(Enumerable.Range(1, 5).Select(i => AddBox(color + " home" + i, board, BoxType.None)));
            path.Add(AddBox(color + " winner", board, BoxType.Winner));
            GameObject tokenParent = Make(color + " tokens", canvas);
            // Each token's yard place is an empty object on the board, kept as the token's
            // initialPosition.
            List<BoardTokens> tokens = Enumerable.Range(1, Constants.MAX_TOKEN).Select(i => AddToken(color + i, tokenParent.transform, SEAT_COLORS[seat], Make(color + " yard" + i, board).transform)).ToList();
            // Fields are looked up by exact name, e.g. bluePlayerPath, and GetField with no flags
            // finds public fields only.
            Set(game, color + "PlayerPath", path);
            Set(game, color + "PlayerTokens", tokens);
            Set(game, color + "TokenParent", tokenParent);
        }
        game.homeFrames = SEAT_COLORS.Select(c => Make(ColorName(c) + " frame", canvas)).ToArray();
        game.playerNames = SEAT_COLORS.Select(c => Add<Text>(ColorName(c) + " seat", canvas)).ToArray();

        Image border = Add<Image>("Dice border", canvas);
        game.myDice = Add<MyDice>("Dice", border.transform);
        // The dice object itself is the button that rolls it, and its six faces start inactive.
        game.myDice.dice = game.myDice.gameObject.AddComponent<Button>();
        game.myDice.dice.onClick.AddListener(game.myDice.DiceRoll);
        game.myDice.diceAnimations = Enumerable.Range(1, 6).Select(i => Make("Face" + i, game.myDice.transform, false)).ToArray();
        // The RectTransform is a second component beside the Transform; y -485 is below zero,
        // which the console reports as the bottom.
        game.myDice.diceTransform = game.myDice.gameObject.AddComponent<RectTransform>();
        game.myDice.diceTransform.anchoredPosition = new Vector2(0, -485);

        // The winner panel starts inactive, so its list and the Replay and Home buttons appear
        // only once a script turns it on.
        GameObject winnerPanel = Make("Winner Panel", canvas, false);
        game.winnerManagement = winnerPanel.AddComponent<WinnerManagement>();
        game.winnerManagement.winnerList = Enumerable.Range(1, 4).Select(i => Add<InputField>("Winner" + i, winnerPanel.transform)).ToArray();
        UIManager ui = winnerPanel.AddComponent<UIManager>();
        AddButton("Replay", winnerPanel.transform, ui.Replay);
        AddButton("Home", winnerPanel.transform, ui.OnHomeClick);
    }

    static void AddAudioHandler()
    {
        AudioHandler audio = Make("AudioHandler").AddComponent<AudioHandler>();
        audio.audioSource = audio.gameObject.AddComponent<AudioSource>();
        // One clip per SFX name in declaration order, so clips[(int)sfx] in AudioHandler gives the
        // clip named after that effect.
        audio.clips = Enum.GetNames(typeof(SFX)).Select(sfx => new AudioClip { name = sfx }).ToArray();
    }

    static BoardTokens AddToken(string name, Transform parent, BoardTokenColor color, Transform yardPlace)
    {
        BoardTokens token = Add<BoardTokens>(name, parent);
        token.boardTokenColor = color;
        token.initialPosition = yardPlace;
        token.gameObject.AddComponent<iTweenEvent>();
        // This child button is added first, so GetChild(0) finds it for clickableButton. A second
        // button on the token itself also calls OnTokenChoosen, and both carry the token's name.
        AddButton(name, token.transform, token.OnTokenChoosen);
        token.gameObject.AddComponent<Button>().onClick.AddListener(token.OnTokenChoosen);
        token.clickableButton = token.transform.GetChild(0).GetComponent<Button>();
        return token;
    }

    static Box AddBox(string name, Transform parent, BoxType type)
    {
        Box box = Add<Box>(name, parent);
        box.boxType = type;
        return box;
    }

    static Text AddText(string name, Transform parent, string text)
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button AddButton(string name, Transform parent, Action onClick)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// An object without a parent is a scene root; one made inactive gets no Awake until something
    /// activates it.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    // As a scene file sets a serialized field by its name.
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);
}

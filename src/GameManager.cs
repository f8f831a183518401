/*
 * Runs the turn cycle on the board. Start maps seat indexes 0..N-1 to token lists, names, home
 * frames and dice-border colours according to Constants.MAX_PLAYER_NUMBER, then hooks the dice
 * callback. turnList holds the acting seat at index 0. After a roll, OnDiceRollOver finds the
 * movable tokens. After a move, OnBoardTokenMovementFinish uses the landing box and the roll to
 * decide whether the same seat goes again: it removes the head, calls AddTurn and then
 * OnTurnFinish, unless the game has ended. OnTurnFinish redraws the indicator, the dice position
 * and its colour and, in single mode, rolls for the computer seat.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. A second instance returns early and leaves the first one as Instance.
    /// </summary>
    private static GameManager instance = null;

    public int currentPlayerIndex = -1;

    /// <summary>
    /// Display names by seat index. A seat's name is added to the winners when it finishes, and
    /// WinnerManagement reads this list to place the remaining players.
    /// </summary>
    public List<string> listOfPlayers = new List<string>();

    /// <summary>
    /// Built in Start from the four path lists, keyed by token colour.
    /// </summary>
    private Dictionary<BoardTokenColor, List<Box>> colorPath;

    //permenant players
    public List<BoardTokens> redPlayerTokens;
    public List<BoardTokens> bluePlayerTokens;
    public List<BoardTokens> greenPlayerTokens;
    public List<BoardTokens> yellowPlayerTokens;

    public GameObject redTokenParent;
    public GameObject greenTokenParent;
    public GameObject blueTokenParent;
    public GameObject yellowTokenParent;

    //Each colour's path: 51 track boxes from its start box, 5 home boxes and its winner box
    public List<Box> redPlayerPath;
    public List<Box> bluePlayerPath;
    public List<Box> greenPlayerPath;
    public List<Box> yellowPlayerPath;

    /// <summary>
    /// Scratch list. Each Check* and ClickableTokens call assigns a new list here, so lists
    /// returned by earlier calls are not changed by later ones.
    /// </summary>
    private List<BoardTokens> outputList;

    /// <summary>
    /// Seat index to that seat's tokens. The colour for each seat depends on player count: 2
    /// players are blue and green; 3 are blue, yellow and green; 4 add red.
    /// </summary>
    public Dictionary<int, List<BoardTokens>> allPlayerTokens;
    public GameObject[] homeFrames;
    public GameObject[] blokerImages;
    public Text[] playerNames;
    /// <summary>
    /// Seat index to the home frame that is lit while that seat has the turn.
    /// </summary>
    public Dictionary<int, GameObject> turnIndicatorDictionary;

    public WinnerManagement winnerManagement;

    public MyDice myDice;

    /// <summary>
    /// Dice-border colour by seat index, filled by AddPlayerTokens in the same seat order as
    /// allPlayerTokens.
    /// </summary>
    private List<Color> usedColor = new List<Color>();

    private Image diceBorder;

    public static GameManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            return;
        }
        instance = this;
    }

    private int lastDiceNumber;

    /// <summary>
    /// Index 0 is the seat now playing. Each transition removes index 0 before AddTurn appends the
    /// next seat, so the list holds one entry between turns.
    /// </summary>
    private List<int> turnList;

    public AdMobHandler ad;

    /// <summary>
    /// The order of steps matters. AddPlayerTokens must fill allPlayerTokens,
    /// turnIndicatorDictionary and usedColor before the disabling loops and the indexing below.
    /// AddTurn() with its defaults switches the turn from -1 to 0, so seat 0 starts.
    /// </summary>
    void Start()
    {
        turnList = new List<int>();
        colorPath = new Dictionary<BoardTokenColor, List<Box>>();
        colorPath.Add(BoardTokenColor.RED, redPlayerPath);
        colorPath.Add(BoardTokenColor.BLUE, bluePlayerPath);
        colorPath.Add(BoardTokenColor.GREEN, greenPlayerPath);
        colorPath.Add(BoardTokenColor.YELLOW, yellowPlayerPath);

        turnIndicatorDictionary = new Dictionary<int, GameObject>();
        allPlayerTokens = new Dictionary<int, List<BoardTokens>>();
        AddPlayerTokens();
        // Plain assignment, so any handler set earlier is replaced.
        myDice.onDiceRollOver = OnDiceRollOver;

        DisableTurnIndicator();
        DisableAnimationForAll();
        StopInteractionOfOthers();

        AddTurn();
        turnIndicatorDictionary[turnList[0]].SetActive(true);

        // The dice's parent object is expected to carry an Image, which is tinted with the current
        // seat's colour.
        diceBorder = myDice.transform.parent.GetComponent<Image>();
        diceBorder.color = usedColor[turnList[0]];
    }

    /// <summary>
    /// With 2 players, the seats use name slots and home frames 0 and 2, and the yellow and red
    /// tokens are hidden. Any count other than 2 or 3 takes the four-player branch.
    /// </summary>
    void AddPlayerTokens()
    {
        if (Constants.MAX_PLAYER_NUMBER == 2)
        {

            allPlayerTokens.Add(0, bluePlayerTokens);
            allPlayerTokens.Add(1, greenPlayerTokens);

            yellowTokenParent.SetActive(false);
            redTokenParent.SetActive(false);

            playerNames[0].text = PlayerPrefs.GetString("PlayerName1");
            playerNames[2].text = PlayerPrefs.GetString("PlayerName2");

            // Name labels for unused seats are blanked.
            playerNames[1].text = string.Empty;
            playerNames[3].text = string.Empty;

            listOfPlayers.Clear();
            listOfPlayers.Add(playerNames[0].text);
            listOfPlayers.Add(playerNames[2].text);

            turnIndicatorDictionary.Add(0, homeFrames[0]);
            turnIndicatorDictionary.Add(1, homeFrames[2]);

            usedColor = new List<Color>();
            usedColor.Add(Color.blue);
            usedColor.Add(Color.green);
        }
        else if (Constants.MAX_PLAYER_NUMBER == 3)
        {
            allPlayerTokens.Add(0, bluePlayerTokens);
            allPlayerTokens.Add(1, yellowPlayerTokens);
            allPlayerTokens.Add(2, greenPlayerTokens);

            redTokenParent.SetActive(false);

            playerNames[0].text = PlayerPrefs.GetString("PlayerName1");
            playerNames[1].text = PlayerPrefs.GetString("PlayerName2");
            playerNames[2].text = PlayerPrefs.GetString("PlayerName3");

            playerNames[3].text = string.Empty;

            listOfPlayers.Clear();
            listOfPlayers.Add(playerNames[0].text);
            listOfPlayers.Add(playerNames[1].text);
            listOfPlayers.Add(playerNames[2].text);

            turnIndicatorDictionary.Add(0, homeFrames[0]);
            turnIndicatorDictionary.Add(1, homeFrames[1]);
            turnIndicatorDictionary.Add(2, homeFrames[2]);

            usedColor = new List<Color>();
            usedColor.Add(Color.blue);
            usedColor.Add(Color.yellow);
            usedColor.Add(Color.green);
        }
        else
        {

            allPlayerTokens.Add(0, bluePlayerTokens);
            allPlayerTokens.Add(1, yellowPlayerTokens);
            allPlayerTokens.Add(2, greenPlayerTokens);
            allPlayerTokens.Add(3, redPlayerTokens);

            playerNames[0].text = PlayerPrefs.GetString("PlayerName1");
            playerNames[1].text = PlayerPrefs.GetString("PlayerName2");
            playerNames[2].text = PlayerPrefs.GetString("PlayerName3");
            playerNames[3].text = PlayerPrefs.GetString("PlayerName4");

            listOfPlayers.Clear();
            listOfPlayers.Add(playerNames[0].text);
            listOfPlayers.Add(playerNames[1].text);
            listOfPlayers.Add(playerNames[2].text);
            listOfPlayers.Add(playerNames[3].text);

            turnIndicatorDictionary.Add(0, homeFrames[0]);
            turnIndicatorDictionary.Add(1, homeFrames[1]);
            turnIndicatorDictionary.Add(2, homeFrames[2]);
            turnIndicatorDictionary.Add(3, homeFrames[3]);

            usedColor = new List<Color>();
            usedColor.Add(Color.blue);
            usedColor.Add(Color.yellow);
            usedColor.Add(Color.green);
            usedColor.Add(Color.red);
        }
    }

    public List<BoardTokens> CurrentPlayerTokens(int currentPlayerId)
    {
        return allPlayerTokens[currentPlayerId];
    }

    /// <summary>
    /// Return path for current Player
    /// </summary>
    /// <param name="currentPlayerColor"></param>
    /// <returns></returns>
    public List<Box> currentPlayerPath(BoardTokenColor currentPlayerColor)
    {
        return colorPath[currentPlayerColor];
    }

    //================== Code start for troubleshoot of turn system ===============


    /// <summary>
    /// Turn List Contain index Of Player that are current turn
    /// </summary>
    /// <param name="number"></param>
    /// <param name="isTokenCutOrInHome"></param>
    public void AddTurn(int number = 0, bool isTokenCutOrInHome = false)
    {
        // A 6, or a cut or home arrival, appends the current seat again as a bonus turn; anything
        // else advances Constants.CURRENT_TURN_INDEX first. With 4 players at index 3 and a roll
        // of 4, SwitchTurn gives 0 and 0 is appended. Callers remove turnList[0] before calling
        // this.
        Debug.LogError("Turn Added");
        if (number == 6)
        {

            turnList.Add(Constants.CURRENT_TURN_INDEX);//No Change
        }
        else if (isTokenCutOrInHome)
        {
            turnList.Add(Constants.CURRENT_TURN_INDEX);  //No change
        }
        else
        {
            Constants.SwitchTurn();
            turnList.Add(Constants.CURRENT_TURN_INDEX);
        }
    }

    private void DisableTurnIndicator()
    {
        Debug.LogError("Turn Indecator Call");
        foreach (GameObject go in homeFrames)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Applies the new head of turnList to the screen. It moves the dice, enables it, lights only
    /// that seat's frame, sets the border colour and makes every token unclickable until the next
    /// roll. It must run after the head has been replaced.
    /// </summary>
    public void OnTurnFinish()
    {
        Debug.LogError("Turn Switch" + turnList[0]);

        Constants.ChangeDicePosition(turnList[0]);

        myDice.DiceInteractibility(true);

        DisableTurnIndicator();
        turnIndicatorDictionary[turnList[0]].SetActive(true);
        diceBorder.color = usedColor[turnList[0]];
        StopInteractionOfOthers();

        CheckNextAction();
    }

    /// <summary>
    /// In single mode seat 0 is the human. For any other seat the dice is locked and rolled after 1
    /// second, and that roll's callback comes back into OnDiceRollOver.
    /// </summary>
    public void CheckNextAction()
    {
        if (Constants.gameMode == GameModes.Single)
        {
            if (Constants.CURRENT_TURN_INDEX != 0)
            {
                myDice.DiceInteractibility(false);
                StartCoroutine(myDice.AIDiceRoll(1));
            }
        }
    }

    /// <summary>
    /// Called by MyDice about 1.2 seconds after a roll, with the face value. Movable tokens are
    /// highlighted first. A single candidate moves without a click, no candidate passes the turn,
    /// and several candidates are made clickable.
    /// </summary>
    public void OnDiceRollOver(int number)
    {

        List<BoardTokens> clickableTokenList = ClickableTokens(number);
        AnimateTokens(clickableTokenList);

        if (clickableTokenList.Count == 1)
        {
            // Every highlight and button is cleared after the automatic move, so the player cannot
            // click during it.
            clickableTokenList[0].TakeAutoActionWhenOnlyOneTokenToMove();
            DisableTurnIndicator();
            DisableAnimationForAll();
            StopInteractionOfOthers();
        }
        else if (clickableTokenList.Count == 0)
        {
            Debug.LogError("Turn Added");
            turnList.RemoveAt(0);
            // The roll is passed along, so a 6 with nothing to move still gives the same seat
            // another turn.
            AddTurn(number); // If dice call Count =1 then no need to add turn
            OnTurnFinish();
        }
        else
        {
            EnableInteraction(number);
            // The computer seat in single mode picks one of the candidates at random.
            if ((Constants.gameMode == GameModes.Single) && (turnList[0] != 0))
            {
                Debug.Log("Auto Click");
                clickableTokenList[UnityEngine.Random.Range(0, clickableTokenList.Count)].OnTokenChoosen();
            }
        }
    }

    /// <summary>
    /// Decides the next turn after the token lands on the box. box.boardTokens lists every token
    /// now on that box.
    /// </summary>
    public void OnBoardTokenMovementFinish(Box box, bool needToSwitchTurn, BoardTokens token)
    {
        List<BoardTokens> containingTokenList = box.boardTokens;

        switch (box.boxType)
        {
            case BoxType.Star:
                turnList.RemoveAt(0);
                // On a star box, only a 6 repeats the turn.
                AddTurn(Constants.diceNumber);
                OnTurnFinish();
                break;
            case BoxType.Start:
                // Both 6 branches hand the turn back to the same seat. The first also plays the
                // leave-home sound when the token has no steps left to move.
                if ((Constants.diceNumber == 6) && (token.stepsToMove == 0))
                {
                    AudioHandler.Instance.PlaySFX(SFX.TOKEN_OUT_OF_HOME);

                    turnList.RemoveAt(0);
                    AddTurn(6);
                    OnTurnFinish();
                }
                else if (Constants.diceNumber == 6)
                {
                    turnList.RemoveAt(0);
                    AddTurn(6);
                    OnTurnFinish();
                }
                else
                {
                    turnList.RemoveAt(0);
                    AddTurn();
                    OnTurnFinish();
                }
                break;
            case BoxType.Winner:
                Debug.LogError("Here We will play token at home sound");
                AudioHandler.Instance.PlaySFX(SFX.TOKEN_WIN);

                // When the box holds MAX_TOKEN tokens, the seat's name is appended to the winners
                // in finishing order. CheckIsGameFinish then either ends the game or passes the
                // turn on.
                if (box.boardTokens.Count == Constants.MAX_TOKEN)
                {
                    //Winner
                    if (ad)
                    {
                        ad.ShowInterstitialAd();

                    }
                    winnerManagement.playerNames.Add(listOfPlayers[turnList[0]]);

                    CheckIsGameFinish(winnerManagement.playerNames.Count);


                }
                else
                {
                    // A single token reaching the winner box earns another turn.
                    turnList.RemoveAt(0);
                    AddTurn(0, true);
                    OnTurnFinish();
                }
                break;
            case BoxType.None:
                // Two tokens on a plain box: if the first listed is not on a star position and
                // differs in colour from the second, it is sent back to its initial position. The
                // mover then gets another turn. One token, or three or more, takes the plain rule
                // below, where only a 6 repeats.
                if (containingTokenList.Count == 2)
                {
                    if (!CheckIfTokenOnStar(containingTokenList[0]) && containingTokenList[0].boardTokenColor != containingTokenList[1].boardTokenColor)
                    {

                        Debug.LogError("Both are opponants. Cut the boardToken");
                        AudioHandler.Instance.PlaySFX(SFX.TOKEN_CUT);

                        containingTokenList[0].OnTokenCut(containingTokenList[0].initialPosition);
                        turnList.RemoveAt(0);
                        if (Constants.diceNumber == 6)
                        {
                            AddTurn(Constants.diceNumber);
                        }
                        else
                        {
                            AddTurn(0, true);
                        }
                        OnTurnFinish();
                    }
                    else
                    {
                        turnList.RemoveAt(0);
                        AddTurn(Constants.diceNumber);
                        OnTurnFinish();
                    }
                }
                else
                {
                    turnList.RemoveAt(0);
                    if (Constants.diceNumber == 6)
                    {
                        AddTurn(Constants.diceNumber);
                    }
                    else
                    {
                        AddTurn();
                    }
                    OnTurnFinish();
                }
                break;
            default:
                Debug.Log("Degault Case : " + box.boxType);
                break;
        }
    }

    /// <summary>
    /// The listed values are steps along the token's own path, forming two series 13 apart: 0, 13,
    /// 26, 39 and 8, 21, 34, 47. A token at any of these positions is not cut in
    /// OnBoardTokenMovementFinish.
    /// </summary>
    public bool CheckIfTokenOnStar(BoardTokens boardToken)
    {
        if (
               (boardToken.tokenPositionValue == 0) ||
               (boardToken.tokenPositionValue == 8) ||
               (boardToken.tokenPositionValue == 13) ||
               (boardToken.tokenPositionValue == 21) ||
               (boardToken.tokenPositionValue == 26) ||
               (boardToken.tokenPositionValue == 34) ||
               (boardToken.tokenPositionValue == 39) ||
               (boardToken.tokenPositionValue == 47)
           )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The iTweenEvent component is expected on every token, since it is used without a null check.
    /// iTween is enabled only if it is present.
    /// </summary>
    public void AnimateTokens(List<BoardTokens> boardTokenToAnimate)
    {
        Debug.LogError("Total Tokens : " + boardTokenToAnimate.Count);
        for (int i = 0; i < boardTokenToAnimate.Count; i++)
        {
            boardTokenToAnimate[i].GetComponent<iTweenEvent>().enabled = true;
            iTween iTweenComponent = boardTokenToAnimate[i].GetComponent<iTween>();

            if (iTweenComponent != null)
            {
                iTweenComponent.enabled = true;
            }
        }
    }

    /// <summary>
    /// The game ends when all but one seat has finished: 1 of 2, 2 of 3, or 3 of 4. Otherwise the
    /// turn advances to the next seat.
    /// </summary>
    public void CheckIsGameFinish(int winnerCount)
    {
        if (Constants.MAX_PLAYER_NUMBER == 2 && winnerCount == 1)
        {
            winnerManagement.gameObject.SetActive(true);
        }
        else if (Constants.MAX_PLAYER_NUMBER == 3 && winnerCount == 2)
        {
            winnerManagement.gameObject.SetActive(true);
        }
        else if (Constants.MAX_PLAYER_NUMBER == 4 && winnerCount == 3)
        {
            winnerManagement.gameObject.SetActive(true);
        }
        else
        {
            turnList.RemoveAt(0);
            AddTurn();
            OnTurnFinish();
        }
    }

    /// <summary>
    /// Clears every seat's highlight and clicks. The scale is set back to one in case an animation
    /// stopped part-way.
    /// </summary>
    public void DisableAnimationForAll()
    {
        for (int j = 0; j < allPlayerTokens.Count; j++)
        {
            for (int i = 0; i < allPlayerTokens[j].Count; i++)
            {
                allPlayerTokens[j][i].GetComponent<iTweenEvent>().enabled = false;
                allPlayerTokens[j][i].GetComponent<Button>().interactable = false;
                iTween iTweenComponent = allPlayerTokens[j][i].GetComponent<iTween>();
                if (iTweenComponent != null)
                {
                    iTweenComponent.enabled = false;
                }
                allPlayerTokens[j][i].transform.localScale = Vector3.one;
            }
        }
    }

    /// <summary>
    /// Disable animation if previously enabled
    /// </summary>
    public void DisableAnimation()
    {
        // Acts only on the current seat's tokens, unlike DisableAnimationForAll.
        List<BoardTokens> boardTokenToAnimate = allPlayerTokens[turnList[0]];
        for (int i = 0; i < boardTokenToAnimate.Count; i++)
        {
            boardTokenToAnimate[i].clickableButton.interactable = false;
            boardTokenToAnimate[i].GetComponent<iTweenEvent>().enabled = false;
            iTween iTweenComponent = boardTokenToAnimate[i].GetComponent<iTween>();
            if (iTweenComponent != null)
            {
                iTweenComponent.enabled = false;
            }
            boardTokenToAnimate[i].transform.localScale = Vector3.one;
        }
    }

    public void DisableClick()
    {
        List<BoardTokens> boardTokenToAnimate = allPlayerTokens[turnList[0]];
        for (int i = 0; i < boardTokenToAnimate.Count; i++)
        {
            boardTokenToAnimate[i].clickableButton.interactable = false;
        }
    }

    /// <summary>
    /// Each token has two buttons, on itself and on its first child, and both are disabled.
    /// </summary>
    public void StopInteractionOfOthers()
    {
        for (int j = 0; j < allPlayerTokens.Count; j++)
        {
            for (int i = 0; i < allPlayerTokens[j].Count; i++)
            {
                allPlayerTokens[j][i].GetComponent<Button>().interactable = false;
                allPlayerTokens[j][i].transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
        }
    }

    /// <summary>
    /// Recomputes ClickableTokens, so the enabled set matches the tokens highlighted in
    /// OnDiceRollOver.
    /// </summary>
    public void EnableInteraction(int diceNumber)
    {
        List<BoardTokens> clickableTokensList = ClickableTokens(diceNumber);
        for (int i = 0; i < clickableTokensList.Count; i++)
        {
            clickableTokensList[i].GetComponent<Button>().interactable = true;
            clickableTokensList[i].transform.GetChild(0).GetComponent<Button>().interactable = true;
        }
    }

    public List<BoardTokens> CheckOutTokens()
    {
        // Tokens that have left the start, meaning their position is not -1.
        List<BoardTokens> boardTokenList = allPlayerTokens[turnList[0]];
        outputList = new List<BoardTokens>();
        for (int i = 0; i < boardTokenList.Count; i++)
        {
            if (boardTokenList[i].tokenPositionValue != -1)
            {
                outputList.Add(boardTokenList[i]);
            }
        }
        return outputList;
    }

    /// <summary>
    /// If this token is at home then this token cannot be cutted
    /// </summary>
    /// <returns></returns>
    /// 
    public List<BoardTokens> CheckAtHomeTokens()
    {
        // Tokens whose position equals MAX_NUMBER_FOR_HOME, which is 56 after Reset.
        List<BoardTokens> boardTokenList = allPlayerTokens[turnList[0]];
        outputList = new List<BoardTokens>();
        for (int i = 0; i < boardTokenList.Count; i++)
        {
            if (boardTokenList[i].tokenPositionValue == Constants.MAX_NUMBER_FOR_HOME)
            {
                outputList.Add(boardTokenList[i]);
            }
        }

        return outputList;
    }

    public List<BoardTokens> CheckStartingTokens()
    {
        // Tokens still at the start, at position -1.
        List<BoardTokens> boardTokenList = allPlayerTokens[turnList[0]];
        outputList = new List<BoardTokens>();
        for (int i = 0; i < boardTokenList.Count; i++)
        {
            if (boardTokenList[i].tokenPositionValue == -1)
            {
                outputList.Add(boardTokenList[i]);
            }
        }

        return outputList;
    }

    /// <summary>
    /// A token is movable if it sits at -1 and the roll is 6, or if it is on the board, not yet at
    /// 56, and position plus Constants.diceNumber is at most 56. A token at 52 can move on a 4 (52
    /// + 4 = 56) but not on a 5 (57). The second test reads Constants.diceNumber rather than
    /// diceValue; in the roll flow both hold the same value.
    /// </summary>
    public List<BoardTokens> ClickableTokens(int diceValue)
    {
        Debug.LogError("Clickble Tokens: " + turnList[0]);

        List<BoardTokens> boardTokenList = allPlayerTokens[turnList[0]];
        Debug.LogError("Clickable Token Found : " + boardTokenList.Count);

        outputList = new List<BoardTokens>();
        for (int i = 0; i < boardTokenList.Count; i++)
        {
            if (((boardTokenList[i].tokenPositionValue == -1) && (diceValue == 6)) ||
            (boardTokenList[i].tokenPositionValue != Constants.MAX_NUMBER_FOR_HOME &&
            ((boardTokenList[i].tokenPositionValue >= 0) && ((boardTokenList[i].tokenPositionValue + Constants.diceNumber) <= Constants.MAX_NUMBER_FOR_HOME))))
            {
                outputList.Add(boardTokenList[i]);
            }
        }
        return outputList;
    }
}

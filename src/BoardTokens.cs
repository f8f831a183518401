/*
 * A board token that walks its colour's path one box at a time. Choosing it first has GameManager
 * stop other animation and input. A coroutine then moves it, keeping each Box's token list in step
 * with its position, and reports the landing box back to GameManager. A cut sends it back to its
 * yard place.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class BoardTokens : MonoBehaviour
{
    public BoardTokenColor boardTokenColor;

    //-1 in the yard, 0 on the start box, Constants.MAX_NUMBER_FOR_HOME at home
    public int tokenPositionValue = -1;

    //Boxes the current move walks, 0 when the token leaves the yard
    public int stepsToMove;

    //Place in the yard
    public Transform initialPosition;

    public Button clickableButton;

    private const float STEP_TIME = 0.2f;

    public void OnTokenChoosen()
    {
        GameManager.Instance.DisableAnimationForAll();
        GameManager.Instance.StopInteractionOfOthers();
        StartCoroutine(Move());
    }

    public void TakeAutoActionWhenOnlyOneTokenToMove()
    {
        OnTokenChoosen();
    }

    private IEnumerator Move()
    {
        List<Box> path = GameManager.Instance.currentPlayerPath(boardTokenColor);
        // Leaving the yard moves one box, from -1 to 0 (the start box); otherwise it moves the
        // dice number, e.g. 3 from box 10 ends at 13, with each step 0.2 s apart.
        stepsToMove = tokenPositionValue == -1 ? 0 : Constants.diceNumber;
        int target = tokenPositionValue + (stepsToMove == 0 ? 1 : stepsToMove);

        while (tokenPositionValue < target)
        {
            yield return new WaitForSeconds(STEP_TIME);
            if (tokenPositionValue >= 0)
            {
                path[tokenPositionValue].boardTokens.Remove(this);
            }
            tokenPositionValue++;
            path[tokenPositionValue].boardTokens.Add(this);
            transform.position = path[tokenPositionValue].transform.position;
        }

        GameManager.Instance.OnBoardTokenMovementFinish(path[tokenPositionValue], true, this);
    }

    public void OnTokenCut(Transform yardPlace)
    {
        GameManager.Instance.currentPlayerPath(boardTokenColor)[tokenPositionValue].boardTokens.Remove(this);
        tokenPositionValue = -1;
        transform.position = yardPlace.position;
    }
}

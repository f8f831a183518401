/*
 * Rolls the dice. DiceRoll picks 1..6, stores it in Constants.diceNumber and shows the matching
 * face animation, and 1.2 seconds later Invoke passes the value to onDiceRollOver, which
 * GameManager sets. AIDiceRoll delays a roll for the computer seat, and DiceReposition moves the
 * dice up or down for the current turn.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class MyDice : MonoBehaviour
{
    public System.Action<int> onDiceRollOver;

    public GameObject[] diceAnimations;

    public UnityEngine.UI.Button dice;

    private int diceNumber;
    public RectTransform diceTransform;



    public void DiceInteractibility(bool interactable)
    {
        dice.interactable = interactable;
    }

    void Start()
    {
    }

    public IEnumerator AIDiceRoll(float time)
    {
        yield return new WaitForSeconds(time);
        DiceRoll();
    }

    public void DiceRoll()
    {
        AudioHandler.Instance.PlaySFX(SFX.DICE_SHUFFLE);

        DiceInteractibility(false);
        Debug.LogError("DiceRoll");
        dice.interactable = false;
        // The integer upper bound is exclusive, so this gives 1..6. diceAnimations needs at least
        // 6 entries, with face n at index n-1.
        diceNumber = UnityEngine.Random.Range(1, 7);
        Constants.diceNumber = diceNumber;
        Debug.Log("Value : " + diceNumber);

        foreach (GameObject go in diceAnimations)
        {
            go.SetActive(false);
        }
        diceAnimations[diceNumber - 1].SetActive(true);

        Invoke("OnDiceRoll", 1.2f);
    }

    public void DiceReposition(int direction)
    {
        // A direction of -1 gives y = -485, and 1 gives y = 485.
        diceTransform.anchoredPosition = new Vector2(0, 485 * direction);
    }

    private void OnDiceRoll()
    {
        onDiceRollOver(diceNumber);
    }
}

/*
 * Declares an empty static method taking a dice value and a box.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TurnManager : MonoBehaviour
{
    public static void CheckNext(int diceNumber, Box box)
    {
    }
}

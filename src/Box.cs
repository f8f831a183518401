using System.Collections.Generic;

using UnityEngine;

public class Box : MonoBehaviour
{
    public BoxType boxType;

    //Tokens standing on this box
    public List<BoardTokens> boardTokens = new List<BoardTokens>();
}

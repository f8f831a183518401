// Stand-in for the iTween plug-in: the game only switches these components on and off to make a token pulse.
using UnityEngine;

public class iTween : MonoBehaviour
{
}

public class iTweenEvent : MonoBehaviour
{
}

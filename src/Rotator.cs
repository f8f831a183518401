/*
 * Spins its object every frame at 15, 30 and 45 degrees per second about x, y and z.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rotator : MonoBehaviour
{
    public void Update()
    {
        transform.Rotate(new Vector3(15, 30, 45) * Time.deltaTime);
    }
}

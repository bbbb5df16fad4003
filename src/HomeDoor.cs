/*
 * A door component whose Awake does nothing.
 */
using UnityEngine;

public class HomeDoor : MonoBehaviour
{
    void Awake()
    {
    }
}

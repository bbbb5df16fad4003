/*
 * Stores which animation, from WayPointAnimation, a waypoint carries.
 */
using UnityEngine;

public class WayPointEvent : MonoBehaviour
{
    public enum WayPointAnimation
    { 
        None,
        Idle,
        Idle2,
        Idle3,
        Dance
    }

    public WayPointAnimation Animation;
}

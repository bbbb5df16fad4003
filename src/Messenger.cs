/*
 * Holds string event name constants in GameEvent.
 */
using UnityEngine;

public class Messenger : MonoBehaviour 
{
    public static class GameEvent
    {
        public const string DOOR_MOVE = "DOOR_MOVE";
        
    }
	
}

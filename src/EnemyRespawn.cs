/*
 * Marks a respawn point; OnCreateEnemy sets hasEnemy to true.
 */
using UnityEngine;

public class EnemyRespawn : MonoBehaviour
{
    public Transform respawnTr;

    public bool hasEnemy;

    // Use this for initialization
    void Start () 
    {
		
	}

    void OnCreateEnemy()
    {
        hasEnemy = true;
    }
}

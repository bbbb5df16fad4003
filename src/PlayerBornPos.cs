/*
 * Places this object at a random child transform of the object tagged PlayerBornPosRoot, copying
 * its position and rotation.
 */
using UnityEngine;

public class PlayerBornPos : MonoBehaviour 
{
    Transform[] PlayerRandomBornTransforms;

	int randomIndex;
    void Awake()
    {
        PlayerRandomBornTransforms =
            GameObject.FindGameObjectWithTag("PlayerBornPosRoot").GetComponentsInChildren<Transform>();
    }
	// Use this for initialization
    void Start()
    {
        // GetComponentsInChildren includes the root's own Transform at index 0, and the int Range
        // excludes its upper bound. For a root with three children, Length is 4 and the index is 1
        // to 3.
        randomIndex = Random.Range(1, PlayerRandomBornTransforms.Length);
        gameObject.transform.position = PlayerRandomBornTransforms[randomIndex].transform.position;
        gameObject.transform.rotation = PlayerRandomBornTransforms[randomIndex].transform.rotation;
    }


}

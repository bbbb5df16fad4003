using UnityEngine;

/// <summary>
/// Radom Enemy's textures.
/// </summary>
 
public class XM_RadomMaterials : MonoBehaviour {

    //----------------------------------------------
    //--Components
    public Texture2D[]          radomTextures   = null;     
    //SkinnedMeshRenderer.
    SkinnedMeshRenderer         myMeshRenderer  = null;

	
    /// <summary> Awake -- ; </summary>
    void Awake ()
    {
        myMeshRenderer = gameObject.GetComponent<SkinnedMeshRenderer>();
    }
    
    /// <summary> Start -- ; </summary>
    void Start () 
    {
        // Integer Random.Range excludes the upper bound, so the index is 0 to Length-1; an empty
        // array throws here.
        int myRandom = Random.Range(0,radomTextures.Length);
        // Each enemy gets its own material copy, so its texture does not change the others.
        myMeshRenderer.material.mainTexture = radomTextures[myRandom];
    }

	
}

/*
 * Toggles every shared material of this object's mesh between two mobile shaders on each call,
 * starting with the unlit one.
 */
using UnityEngine;

public class XM_ModifyShader : MonoBehaviour {

	private Material[] meshMaterials;
	private int changeCount = 0;

	/// <summary>
	/// Shared materials are assets, so the shader change reaches every renderer that uses these
	/// materials.
	/// </summary>
	public void OnChangeShader(){
		meshMaterials = gameObject.GetComponent<MeshRenderer> ().sharedMaterials;

		changeCount++;
		if (changeCount % 2 == 0) {
			for (int i = 0;i<meshMaterials.Length;i++) {
				if(meshMaterials[i].shader != Shader.Find("Mobile/Diffuse")){
					meshMaterials[i].shader = Shader.Find("Mobile/Diffuse");
				}
			}
		} else {
			for (int i = 0;i<meshMaterials.Length;i++) {
				if(meshMaterials[i].shader != Shader.Find("Mobile/Unlit (Supports Lightmap)")){
					meshMaterials[i].shader = Shader.Find("Mobile/Unlit (Supports Lightmap)");
				}
			}
		}



	}
}

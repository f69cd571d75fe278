/*
 * Component that holds an inspector-assigned array of Shader references.
 */
using UnityEngine;

public class ShadersList : MonoBehaviour {
	public Shader[] list;
	
}

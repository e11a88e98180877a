using UnityEngine;

public class UltraRedRayCamera : MonoBehaviour {
	public Material mat;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Every rendered frame passes through mat before reaching the screen.
	/// </summary>
	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
	    Graphics.Blit(source, destination, mat);
	}

}

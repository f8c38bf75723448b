/*
 * Adds an OutLine to the background camera clone once and copies the ARCamera OutLine's colour,
 * line camera and shaders onto it.
 */
using UnityEngine;

public class OutLineFindCam : MonoBehaviour {

	private OutLine handle;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame until handle is set; after that Update does nothing.
		if (handle == null)
		{
			handle = GameObject.Find("BackgroundCamera(Clone)").AddComponent<OutLine>();
			OutLine source = GameObject.Find("ARCamera").GetComponent<OutLine>();
			handle.outterColor = source.outterColor;
			handle.outterLineCamera = source.outterLineCamera;
			handle.compositeShader = source.compositeShader;
			handle.blurShader = source.blurShader;
			handle.cutoffShader = source.cutoffShader;
		}
	}
}

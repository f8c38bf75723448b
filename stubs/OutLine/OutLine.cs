/*
 * Stand-in for the outline image effect on the AR cameras: it keeps its settings and draws nothing.
 */
using UnityEngine;

public class OutLine : MonoBehaviour
{
    public Color outterColor;
    public Camera outterLineCamera;
    public Shader compositeShader, blurShader, cutoffShader;
}

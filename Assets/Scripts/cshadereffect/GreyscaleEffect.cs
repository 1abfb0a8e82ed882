/*
 * Each render, copies a center point and two radii from the inspector fields into the material,
 * then draws the camera image through it.
 */
using UnityEngine;

[ExecuteInEditMode()]
[AddComponentMenu("Image Effects/Color Adjustments/Grayscale")]
public class GreyscaleEffect : ImageEffectBase 
{
    public float centerX;
    public float centerY;

    public float radX;
    public float radY;

    // Called by camera to apply image effect
    void OnRenderImage (RenderTexture source, RenderTexture destination)
    {
        material.SetFloat("_CenterX", centerX);
        material.SetFloat("_CenterY", centerY);
        material.SetFloat("_RadX", radX);
        material.SetFloat("_RadY", radY);
        // The four values must be set before this call, since Blit renders the source into the
        // destination with the material as it stands.
        Graphics.Blit (source, destination, material);	
    }

}

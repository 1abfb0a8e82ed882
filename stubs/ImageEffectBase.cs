// Stand-in for Standard Assets' ImageEffectBase: the base of image effects, with a material made once from its shader.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	private Material m_Material;
	/// <summary>
	/// This is made on first use with no shader check, unlike Standard Assets, whose Start disables
	/// the effect when the shader is missing or unsupported.
	/// </summary>
	protected Material material => m_Material ??= new Material(shader);
}

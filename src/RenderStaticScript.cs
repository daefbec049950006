using UnityEngine;

/// <summary>
/// Shaders shared by the enemies' renderers.
/// </summary>
public class RenderStaticScript : MonoBehaviour
{
	public static Shader SHADER_NORMAL = Shader.Find("Custom/Normal");
	public static Shader SHADER_NORMAL_OUTLINE = Shader.Find("Custom/NormalOutline");
	public static Shader SHADER_RIM_SPECULAR = Shader.Find("Custom/RimSpecular");
	public static Shader SHADER_GREY = Shader.Find("Custom/Grey");
}

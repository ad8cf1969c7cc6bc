using UnityEngine;

/// <summary>
/// The banner scene shows between two scenes and then loads scene.
/// </summary>
public class BannerController : MonoBehaviour
{
	public static string scene = "SceneMap";

	void Start()
	{
		Application.LoadLevel(scene);
	}
}

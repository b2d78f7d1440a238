using UnityEngine;

public class RenderToSprite : MonoBehaviour 
{
	Camera cam;
	Texture2D tempTexture;

	void Start()
	{
		cam = GetComponent<Camera>();
		tempTexture = new Texture2D(cam.targetTexture.width, cam.targetTexture.height);
	}

	/// <summary>
	/// Runs after this camera renders each frame, copying its target texture into a new sprite that
	/// TextureToGUI displays; the last one is destroyed.
	/// </summary>
	void OnPostRender()
	{
		SetSprite();
	}

	void SetSprite()
	{
		tempTexture.ReadPixels(new Rect(0, 0, cam.targetTexture.width, cam.targetTexture.height), 0, 0);
		tempTexture.Apply();

		Destroy(MnAssets.mirrorSprite);
		MnAssets.mirrorSprite = Sprite.Create(tempTexture, new Rect(0, 0, tempTexture.width, tempTexture.height), new Vector2(0.5f, 0.5f));
	}
}

/*
 * Each frame, shows MnAssets.mirrorSprite on a UI2DSprite widget.
 */
using UnityEngine;

public class TextureToGUI : MonoBehaviour 
{
	public UI2DSprite spriteRenderer;

	void Update()
	{
		spriteRenderer.sprite2D = MnAssets.mirrorSprite;
	}
}

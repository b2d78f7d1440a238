/*
 * Animates two shared materials each frame. It scrolls one material's texture offset and pulses
 * the other's tint alpha between 0.05 and 0.15, and it resets the offsets on disable.
 */
using UnityEngine;

public class NeonMaterials : MonoBehaviour 
{
	public Material neonArrow;
	public Vector2 neonArrowSpeed;
	
	public Material neonStop;
	public Vector2 neonStopSpeed;
	public Color neonStopColor;

	float timer;

	void OnEnable()
	{
		neonStopColor = neonStop.GetColor("_TintColor");
	}
	
	void Update()
	{
		timer += Time.deltaTime;

		neonArrow.mainTextureOffset += neonArrowSpeed * Time.deltaTime;

		// The sine is mapped to 0 to 1, so the alpha completes a cycle about every 3.14 seconds.
		neonStopColor.a = Mathf.Lerp(0.05f, 0.15f, (Mathf.Sin(timer * 2) + 1) * 0.5f);
		neonStop.SetColor("_TintColor", neonStopColor);
	}

	void OnDisable()
	{
		neonArrow.mainTextureOffset = Vector2.zero;
		neonStop.mainTextureOffset = Vector2.zero;
	}
}

/*
 * Singleton modal popup. Each Show first restores the defaults through DisableAll (header, accept
 * label, colors, sprite), then wires the button callbacks, activates the buttons and replays the
 * scale-in tween. Callers set custom texts after Show so the reset does not overwrite them.
 */
using UnityEngine;
using System.Collections.Generic;

public class MnPopup : Singleton<MnPopup>
{
	public GameObject popUpMenu;
	public TweenScale tweenScale;
	public UIEventTrigger acceptButton;
	public UIEventTrigger declineButton;

	public UISprite acceptSprite;
	public Color acceptColor;
	public UILabel acceptLabel;

	public UI2DSprite bgSprite;
	public Color bgColor;
	public UILabel headerLabel;
	public Color headerColor;

	public UILabel infoLabel;
	public UI2DSprite sprite;
	public Sprite defaultSprite;

	public void DisableAll()
	{
		popUpMenu.SetActive(false);
		acceptButton.gameObject.SetActive(false);
		declineButton.gameObject.SetActive(false);
		SetSprite(null);
		bgSprite.color = bgColor;
		headerLabel.text = Localization.Get("warning");
		headerLabel.color = headerColor;
		acceptSprite.color = acceptColor;
		acceptLabel.text = Localization.Get("ok");
	}

	/// <summary>
	/// This is the single-button form, and delegs replaces the accept button's onClick list.
	/// </summary>
	public void Show(List<EventDelegate> delegs = null)
	{
		DisableAll();
		acceptButton.onClick = delegs;
		acceptButton.gameObject.SetActive(true);
		// Resetting before activation makes the tween play from its start on every Show.
		tweenScale.ResetToBeginning();
		popUpMenu.SetActive(true);
		tweenScale.PlayForward();
	}

	public void Show(List<EventDelegate> acceptDelegs, List<EventDelegate> declineDelegs)
	{
		DisableAll();
		acceptButton.onClick = acceptDelegs;
		declineButton.onClick = declineDelegs;
		acceptButton.gameObject.SetActive(true);
		declineButton.gameObject.SetActive(true);
		tweenScale.ResetToBeginning();
		popUpMenu.SetActive(true);
		tweenScale.PlayForward();
	}

	/// <summary>
	/// A null sprite falls back to defaultSprite, and the widget is sized to the sprite's texture
	/// dimensions.
	/// </summary>
	public void SetSprite(Sprite keySprite = null)
	{
		if (!keySprite)
		{
			keySprite = defaultSprite;
		}
		sprite.sprite2D = keySprite;
		sprite.SetDimensions(keySprite.texture.width, keySprite.texture.height);
	}
}

/*
 * Plays the garage and game UI panel alpha tweens together, forward or in reverse.
 */
using UnityEngine;

public class PanelsAlpha : MonoBehaviour {
	public void PlayForward () {
		Singleton<MnGarageUI>.ins.panelAlpha.PlayForward();
		Singleton<MnGameUI>.ins.panelAlpha.PlayForward();
	}
	public void PlayReverse () {
		Singleton<MnGarageUI>.ins.panelAlpha.PlayReverse();
		Singleton<MnGameUI>.ins.panelAlpha.PlayReverse();
	}
}

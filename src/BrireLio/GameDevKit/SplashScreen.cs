/*
 * Resets time scale and audio pause, then loads saved progress unless GameManager is already
 * flagged Initialized. After WaitTime it fades into the scene named by NextScene.
 */
using System.Collections;
using UnityEngine;

namespace BrireLio.GameDevKit
{
	public class SplashScreen : MonoBehaviour
	{

		[Header("Scene Selection")]
		public Scenes NextScene;

		[Header("Scene Settings")]
		public float WaitTime;

		[Range(0, 2)]
		public float FadeDuration = .5f;

		private void Start()
		{

			Time.timeScale = 1;
			AudioListener.pause = false;

			if (!GameManager.Instance.Initialized)
			{
				InitializeGame();
			}

			StartCoroutine(StartGame());
		}

		private void InitializeGame()
		{

			SaveData.Instance = new SaveData();
			SaveLoad.LoadProgress();

			GameManager.Instance.Initialized = true;
		}

		private IEnumerator StartGame()
		{

			yield return new WaitForSeconds(WaitTime);

			Fader.Instance.FadeIn(FadeDuration)
				.LoadLevel(NextScene.ToString())
				.FadeOut(FadeDuration);

		}
	}
}

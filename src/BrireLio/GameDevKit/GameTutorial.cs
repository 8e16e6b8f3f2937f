/*
 * Steps through a tutorial. Each step waits TimeDelay, slows time to TimeScale, shows the
 * instruction whose Index matches the running count, and reparents that instruction's target under
 * the panel. A button inside each instruction restores normal time, returns all targets to their
 * cached parents and queues the next step. After the last step, the task is reported complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


namespace BrireLio.GameDevKit
{
	[System.Serializable]
	public class Tutorial
	{

		public int Index;
		public GameObject Instruction;
		public Transform TargetObject;

		[HideInInspector]
		public Transform ParentCache;
	}
	public class GameTutorial : MonoBehaviour
	{

		[Header("Instructions")]

		public float TimeDelay;

		[Range(0f, 1f)]
		public float TimeScale;

		[Space]
		public List<Tutorial> Instructions = new List<Tutorial>();


		[Header("UI Panel")]
		public GameObject TutorialPanel;

		private int count;

		public Transform CacheParent;

		// Use this for initialization
		void Start()
		{
			InitializeTutorial();
			QueueInstruction();
		}

		void InitializeTutorial()
		{
			TutorialPanel.SetActive(false);

			for (int i = 0; i < Instructions.Count; i++)
			{
				Instructions[i].Instruction
					.GetComponentInChildren<Button>()
					.onClick.AddListener(() => QueueInstruction());

				Instructions[i].Instruction.SetActive(false);
				// Cached before any reparenting so ResetParents can put the target back here.
				Instructions[i].ParentCache = Instructions[i].TargetObject.transform.parent;
			}
		}

		public void QueueInstruction()
		{
			Time.timeScale = 1;

			ResetParents();
			TutorialPanel.SetActive(false);


			if (count != Instructions.Count)
			{
				// Incremented before the step is shown, so Index values start at 1. With three
				// instructions, the fourth call reaches the completion branch.
				count++;
				StartCoroutine(ShowNextInstruction());
			}

			else if (count == Instructions.Count)
			{
				GameManager.Instance.TaskComplete();
			}

		}

		IEnumerator ShowNextInstruction()
		{

			yield return new WaitForSeconds(TimeDelay);
			TutorialPanel.SetActive(true);
			Time.timeScale = TimeScale;

			for (int i = 0; i < Instructions.Count; i++)
			{
				if (count == Instructions[i].Index)
				{
					Instructions[i].Instruction.SetActive(true);
					Instructions[i].TargetObject.SetParent(TutorialPanel.transform);
				}
				else
				{
					Instructions[i].Instruction.SetActive(false);
				}
			}
		}

		void ResetParents()
		{
			for (int i = 0; i < Instructions.Count; i++)
			{
				Instructions[i].TargetObject.SetParent(Instructions[i].ParentCache.transform);
			}
		}
	}
}

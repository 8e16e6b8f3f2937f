/*
 * Exposes GameDevKit GameManager actions as public methods on a MonoBehaviour, each forwarding
 * straight to GameManager.Instance; SwitchPlayer always passes true as its second argument.
 */
using UnityEngine;

public class GDK_Demo : MonoBehaviour
{
  public void TaskComplete ()
  {
    BrireLio.GameDevKit.GameManager.Instance.TaskComplete ();
  }

  public void GameLoose (int index = 0)
  {
    BrireLio.GameDevKit.GameManager.Instance.GameLoose (index);
  }

  public void PauseTimer ()
  {
    BrireLio.GameDevKit.GameManager.Instance.PauseTimer ();
  }

  public void ResumeTimer ()
  {
    BrireLio.GameDevKit.GameManager.Instance.ResumeTimer ();
  }

  public void SwitchPlayer (int index)
  {
    BrireLio.GameDevKit.GameManager.Instance.SwitchPlayer (index, true);
  }
}

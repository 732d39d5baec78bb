using UnityEngine;
using com.dornetro.unityLibraries;

/// <summary>
/// A behaviour with its own animation queues, run on the same logic as L2.Animator and driven from
/// its Update.
/// </summary>
public class L2_MonoBehaviour : MonoBehaviour
{
	readonly L2.Animator animator = new L2.Animator();

	/// <summary>
	/// wait is a pause after the change before the next task of that name.
	/// </summary>
	public void AddAnimationTask(string name, float time, float delay, float wait, float from, float to, L2.Easing easing, System.Action onStart, System.Action onCancel, System.Action<float> update, System.Action end)
	{
		animator.Add(name, time, delay, wait, from, to, easing, onStart, onCancel, update, end);
	}

	public void TaskAllClear()
	{
		animator.AllClear();
	}

	void Update()
	{
		animator.Update(Time.time);
	}
}

using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace com.dornetro.okumono { }

namespace com.dornetro.unityLibraries
{
	/// <summary>
	/// The maker's library: its parts are nested types, so the files reach them as L2.Part.
	/// </summary>
	public partial class L2
	{
		public enum PlatformMode
		{
			Android,
			iOS
		}

		/// <summary>
		/// Android unless the iOS build is running.
		/// </summary>
		public static PlatformMode platformMode = PlatformMode.Android;

		public enum Easing
		{
			Linear,
			QuinticJump
		}

		/// <summary>
		/// Where along the change a task is at progress p (0 to 1): Linear goes straight; QuinticJump
		/// reaches the end at mid-time on a quintic ease-out and comes back on its mirror.
		/// </summary>
		static float Ease(Easing easing, float p)
		{
			return easing == Easing.Linear ? p : 1 - (float)System.Math.Pow(System.Math.Abs(1 - 2 * p), 5);
		}

		/// <summary>
		/// Named queues of tasks: tasks under one name run one after another, the next starting when the
		/// last ends; different names run side by side.
		/// </summary>
		public class Animator
		{
			public enum Animation
			{
				Empty,
				Linear
			}

			class Task
			{
				public float time, delay, wait, from, to, start = -1;
				public Easing? easing;
				public bool begun;
				public System.Action onStart, onCancel, end;
				public System.Action<float> update;
			}

			class TaskQueue : List<Task>
			{
				/// <summary>
				/// When the next task starts, once one has ended; -1 before that.
				/// </summary>
				public float next = -1;
			}

			readonly Dictionary<string, TaskQueue> queues = new Dictionary<string, TaskQueue>();

			/// <summary>
			/// onStart runs when the task begins, onCancel when AllClear drops it; Empty only waits its time.
			/// </summary>
			public void Add(string name, float time, float delay, float from, float to, Animation animation, System.Action onStart, System.Action onCancel, System.Action<float> update, System.Action end)
			{
				Add(name, time, delay, 0, from, to, animation == Animation.Linear ? Easing.Linear : (Easing?)null, onStart, onCancel, update, end);
			}

			/// <summary>
			/// wait is a pause after the change before the next task of that name.
			/// </summary>
			internal void Add(string name, float time, float delay, float wait, float from, float to, Easing? easing, System.Action onStart, System.Action onCancel, System.Action<float> update, System.Action end)
			{
				if (!queues.ContainsKey(name)) queues[name] = new TaskQueue();
				queues[name].Add(new Task { time = time, delay = delay, wait = wait, from = from, to = to, easing = easing, onStart = onStart, onCancel = onCancel, update = update, end = end });
			}

			public void AllClear()
			{
				foreach (TaskQueue queue in queues.Values)
				{
					foreach (Task task in queue)
					{
						if (task.onCancel != null) task.onCancel();
					}
					queue.Clear();
				}
				queues.Clear();
			}

			public void Update(float now)
			{
				foreach (KeyValuePair<string, TaskQueue> pair in queues.ToList())
				{
					TaskQueue queue = pair.Value;
					while (queue.Count > 0)
					{
						Task task = queue[0];
						if (task.start < 0) task.start = queue.next >= 0 ? queue.next : now;
						float p = task.time > 0 ? (now - task.start - task.delay) / task.time : 1;
						if (p < 0) break;
						if (!task.begun)
						{
							task.begun = true;
							if (task.onStart != null) task.onStart();
						}
						if (task.easing != null && task.update != null)
						{
							task.update(task.from + (task.to - task.from) * Ease(task.easing.Value, System.Math.Min(p, 1)));
						}
						if (p < 1) break;
						queue.RemoveAt(0);
						queue.next = task.start + task.delay + task.time + task.wait;
						if (task.end != null) task.end();
					}
					if (queue.Count == 0 && queues.ContainsKey(pair.Key) && queues[pair.Key] == queue) queues.Remove(pair.Key);
				}
			}
		}

		public static class Control
		{
			static string nextLayout;
			static L2_LayoutController shownLayout;
			static System.Action onApplicationResumeEvent;

			/// <summary>
			/// The layout shows once the scene has started; string.Empty shows the first layout under its root.
			/// No caller asks for a fade, so useFade has no effect.
			/// </summary>
			public static void ChangeScene(string sceneName, string layoutName, bool useFade = false)
			{
				if (shownLayout != null) shownLayout.OnLeaveLayout();
				shownLayout = null;
				nextLayout = layoutName;
				SceneManager.LoadScene(sceneName);
			}

			/// <summary>
			/// Leaves the shown layout and shows the next, initializing it the first time.
			/// </summary>
			public static void ChangeLayout(string layoutName)
			{
				if (shownLayout != null)
				{
					shownLayout.OnLeaveLayout();
					shownLayout.gameObject.SetActive(false);
				}
				shownLayout = L2_LayoutRoot.layoutRootObject.transform.Find(layoutName).GetComponent<L2_LayoutController>();
				shownLayout.gameObject.SetActive(true);
				if (!shownLayout.initialized)
				{
					shownLayout.initialized = true;
					shownLayout.Initialize();
				}
				shownLayout.OnActiveLayout();
			}

			/// <summary>
			/// Called by the scene's layout root when the scene has started.
			/// </summary>
			internal static void OnSceneStart(string firstLayoutName)
			{
				ChangeLayout(string.IsNullOrEmpty(nextLayout) ? firstLayoutName : nextLayout);
			}

			public static System.Action GetOnApplicationResumeEvent()
			{
				return onApplicationResumeEvent;
			}

			public static void SetOnApplicationResumeEvent(System.Action action)
			{
				onApplicationResumeEvent = action;
			}
		}

		/// <summary>
		/// Answers NGUI's OnClick message on the object it is set on.
		/// </summary>
		public class ClickEvent : MonoBehaviour
		{
			System.Action action;

			/// <summary>
			/// A second call on the same object replaces the first action. OnClick is the only trigger.
			/// </summary>
			public static void SetOnClickEvent(GameObject target, System.Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick)
			{
				ClickEvent clickEvent = target.GetComponent<ClickEvent>() ?? target.AddComponent<ClickEvent>();
				clickEvent.action = action;
			}

			public static void SetOnClickEvent(Transform target, System.Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick)
			{
				SetOnClickEvent(target.gameObject, action, trigger);
			}

			void OnClick()
			{
				action();
			}
		}

		public static class Asset
		{
			public static Object Load(string name)
			{
				return Resources.Load(name);
			}

			public static Object Load(string name, System.Type type)
			{
				return Resources.Load(name, type);
			}

			public static Sprite[] LoadAllSprite(string name)
			{
				return Resources.LoadAll<Sprite>(name);
			}
		}

		/// <summary>
		/// A pool of ten channels that live across scenes.
		/// </summary>
		public class Sound
		{
			static AudioSource[] channels;

			static AudioSource[] Channels
			{
				get
				{
					if (channels == null)
					{
						GameObject soundObject = new GameObject("Sound");
						Object.DontDestroyOnLoad(soundObject);
						channels = Enumerable.Range(0, 10).Select(i => soundObject.AddComponent<AudioSource>()).ToArray();
					}
					return channels;
				}
			}

			protected static AudioSource Channel(int number)
			{
				return Channels[number];
			}

			protected static void Play(int number, AudioClip clip, float volume, bool loop)
			{
				AudioSource channel = Channel(number);
				channel.clip = clip;
				channel.volume = volume;
				channel.loop = loop;
				channel.Play();
			}

			/// <summary>
			/// Plays on the first channel that is not playing, or on the first channel when all are.
			/// </summary>
			public static void PlaySEAutoChannel(AudioClip clip, float volume = 1)
			{
				Play(System.Math.Max(0, System.Array.FindIndex(Channels, channel => !channel.isPlaying)), clip, volume, false);
			}
		}

		/// <summary>
		/// The saved data.
		/// </summary>
		public static class RaidPlayerPrefs
		{
			public static int GetInt(string key, int defaultValue = 0)
			{
				return PlayerPrefs.GetInt(key, defaultValue);
			}

			public static void SetInt(string key, int value)
			{
				PlayerPrefs.SetInt(key, value);
			}

			public static bool GetBool(string key, bool defaultValue)
			{
				return GetInt(key, defaultValue ? 1 : 0) != 0;
			}

			public static void SetBool(string key, bool value)
			{
				SetInt(key, value ? 1 : 0);
			}

			public static string GetString(string key, string defaultValue)
			{
				return PlayerPrefs.GetString(key, defaultValue);
			}

			public static void SetString(string key, string value)
			{
				PlayerPrefs.SetString(key, value);
			}
		}
	}
}

// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only what the scripts in src/ call,
// plus Host, the part that Unity's player loop plays (frames, a new scene). It draws, moves and path-finds nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// A copy of a GameObject with copies of its components and their field values; references to
		/// other objects stay as they were.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only components are copied, not child objects, whereas Unity copies the whole
			// hierarchy. The copy's behaviours also wake on the next Host.Frame, whereas Unity
			// runs Awake during Instantiate.
			foreach (Component component in source.components.Skip(1))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				MonoBehaviour behaviour = clone as MonoBehaviour;
				if (behaviour != null)
				{
					behaviour.awake = behaviour.started = false;
				}
				copy.components.Add(clone);
			}
			copy.SetActive(source.activeSelf);
			return copy;
		}

		/// <summary>
		/// The object is removed at once and its children stay in the scene. Unity destroys the
		/// children too and delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = (GameObject)obj;
			GameObject.scene.Remove(gameObject);
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components)
			{
				component.destroyed = true;
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when a tag is set that the
		/// project does not define.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next Host.Frame, whereas Unity calls it during AddComponent when
			// the object is active.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		/// <summary>Calls that method, private or public, on each behaviour, as physics and animation events do.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A behaviour without the method is skipped silently, whereas Unity's default
			// SendMessage logs an error when nothing receives it.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				behaviour.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;

		internal object Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return null;
			}
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		/// <summary>Runs the routine at once up to its first yield, as Unity does.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Resume(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Call(methodName, null));
		}

		public void StopCoroutine(string methodName)
		{
			Host.Stop(this, methodName);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// No parent-relative space: local values are the world values.
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler(eulers);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			float length = direction.magnitude;
			if (length > 0)
			{
				rotation = Quaternion.Euler(-Mathf.Rad2Deg((float)Math.Asin(direction.y / length)), Mathf.Rad2Deg((float)Math.Atan2(direction.x, direction.z)), 0);
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>Unity's conventions: degrees, y up, z forward, left-handed; Euler turns about z, then x, then y.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return About(0, 1, 0, y) * About(1, 0, 0, x) * About(0, 0, 1, z);
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		static Quaternion About(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float sin = (float)Math.Sin(half);
			return new Quaternion(ax * sin, ay * sin, az * sin, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float pitch = (float)Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				float yaw = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float roll = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
		}

		static float Degrees(float radians)
		{
			float degrees = Mathf.Rad2Deg(radians);
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value)
		{
			return value < 0 ? 0 : value > 1 ? 1 : value;
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp01(t);
		}

		/// <summary>Lerps the short way round.</summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = (b - a) % 360;
			delta = delta < 0 ? delta + 360 : delta;
			return a + (delta > 180 ? delta - 360 : delta) * Clamp01(t);
		}

		internal static float Rad2Deg(float radians)
		{
			return (float)(radians * 180 / Math.PI);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static System.Random source = new System.Random();

		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}
	}

	/// <summary>Kept in memory: a new scene keeps them, as a device does.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioSource : Component
	{
		/// <summary>Its clip plays from the start, as with Play On Awake.</summary>
		public bool isPlaying { get; private set; } = true;

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Animation : Component
	{
		string playing;

		public void Play(string animation)
		{
			// Any name counts as playing until the next Play, whereas in Unity IsPlaying turns
			// false when a non-looping clip ends.
			playing = animation;
		}

		public bool IsPlaying(string animation)
		{
			return playing == animation;
		}
	}

	public class Animator : Component
	{
		Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetTrigger(string name)
		{
			// The trigger stays set until SetBool clears it, whereas in Unity a transition that
			// uses a trigger resets it.
			parameters[name] = true;
		}

		public bool GetBool(string name)
		{
			return parameters.ContainsKey(name) && parameters[name];
		}
	}

	/// <summary>Records where it is sent and whether it is stopped; it does not path-find or move.</summary>
	public class NavMeshAgent : Component
	{
		public float stoppingDistance;
		public Vector3 destination { get; private set; }
		public bool isStopped { get; private set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public void Stop()
		{
			isStopped = true;
		}

		public void Resume()
		{
			isStopped = false;
		}
	}

	public class Sprite : Object
	{
	}

	/// <summary>
	/// The host's part, not a Unity API: what Unity's player loop does for a frame, and a new scene.
	/// </summary>
	public static class Host
	{
		static double clock;
		static List<(MonoBehaviour owner, IEnumerator routine, double wake)> waiting = new List<(MonoBehaviour, IEnumerator, double)>();

		/// <summary>
		/// One frame: Awake of every behaviour not yet awake on an active object, Start of those not yet
		/// started, Update, the coroutines whose wait is over, then LateUpdate.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			clock += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours(b => !b.awake))
			{
				behaviour.awake = true;
				behaviour.Call("Awake", null);
			}
			foreach (MonoBehaviour behaviour in Behaviours(b => b.awake && !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start", null);
			}
			foreach (MonoBehaviour behaviour in Behaviours(b => b.started))
			{
				behaviour.Call("Update", null);
			}
			foreach (var entry in waiting.ToArray())
			{
				// A routine stops with its object, as it does when Unity deactivates or destroys it.
				bool running = entry.owner && entry.owner.gameObject.activeInHierarchy;
				if (!running || entry.wake <= clock + 1e-5)
				{
					waiting.Remove(entry);
					if (running)
					{
						Resume(entry.owner, entry.routine);
					}
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours(b => b.started))
			{
				behaviour.Call("LateUpdate", null);
			}
		}

		/// <summary>A new scene: every object gone, the clock at 0. PlayerPrefs stay.</summary>
		public static void NewScene(int level = 0)
		{
			GameObject.scene.Clear();
			waiting.Clear();
			clock = 0;
			Application.loadedLevel = level;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			// Any yield other than WaitForSeconds waits one frame, including a yielded Coroutine,
			// which Unity waits on until it finishes.
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add((owner, routine, clock + (wait == null ? 0 : wait.seconds)));
			}
		}

		// A routine's class is named by the compiler after its method: "<Wait_for_blood>d__4".
		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			waiting.RemoveAll(entry => entry.owner == owner && entry.routine.GetType().Name.StartsWith("<" + methodName + ">"));
		}

		// Checked at each call, so a behaviour that an earlier one deactivated or destroyed is skipped.
		static IEnumerable<MonoBehaviour> Behaviours(Func<MonoBehaviour, bool> wanted)
		{
			MonoBehaviour[] all = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			return all.Where(b => b && b.gameObject.activeInHierarchy && wanted(b));
		}
	}
}

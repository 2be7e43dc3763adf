using UnityEngine;
using Xunit;

// The engine stand-in is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new scene and builds it from the scripts as a scene file would join them.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.NewScene();
		PlayerPrefs.DeleteAll();
		ConsoliAds.Instance = new ConsoliAds();
	}

	protected static GameObject Make(string name, string tag = "Untagged", float x = 0, float z = 0)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.AddComponent<Collider>();
		made.transform.position = new Vector3(x, 0, z);
		return made;
	}

	protected static GameObject Hidden(string name, Transform parent = null)
	{
		GameObject made = Make(name);
		made.SetActive(false);
		made.transform.parent = parent;
		return made;
	}

	protected static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Frame(deltaTime);
		}
	}

	/// <summary>What the physics engine sends when other enters the trigger, count times.</summary>
	protected static void Enter(GameObject trigger, GameObject other, int count = 1)
	{
		for (int i = 0; i < count; i++)
		{
			trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
		}
	}
}

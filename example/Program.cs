// Plays Unity's part for one wolf level: builds the scene from the scripts in src/ as its scene file would,
// runs frames on the engine stand-in and sends what the physics engine and the input plug-in would send.
using System;
using UnityEngine;
using UnityEngine.UI;

// Every object gets a Collider, so it can be handed to OnTriggerEnter as the thing that touched. z
// places it ahead of the player at the origin.
GameObject Make(string name, string tag = "Untagged", float z = 0, Transform parent = null)
{
	GameObject made = new GameObject(name);
	made.tag = tag;
	made.AddComponent<Collider>();
	made.transform.position = new Vector3(0, 0, z);
	made.transform.parent = parent;
	return made;
}

GameObject Hidden(string name, Transform parent = null)
{
	GameObject made = Make(name, "Untagged", 0, parent);
	made.SetActive(false);
	return made;
}

// Each frame advances the clock by 0.1 s, so Frames(10) is one second of play.
void Frames(int count)
{
	for (int i = 0; i < count; i++)
	{
		Host.Frame(0.1f);
	}
}

void Step(string what)
{
	Console.WriteLine("host: " + what);
}

Step("loads level 1");
Host.NewScene(1);
GameObject player = Make("Player", "Player");
Hidden("PlayerBlood", player.transform);
player.AddComponent<Animator>();
GameObject sword = Make("Sword", "weapon");
SmoothFollow camera = Make("Main Camera").AddComponent<SmoothFollow>();
GameManager manager = Make("GameManager").AddComponent<GameManager>();
// Player2 and Player3 start hidden; GameManager is expected to choose which of the three shows
// from the WeaponSelect pref.
manager.Player = new[] { player, Hidden("Player2"), Hidden("Player3") };
manager.cam = Make("cam");
GameObject exit = Hidden("EndPoint");
exit.AddComponent<EndPointComplete>();
UIController ui = Make("UIController").AddComponent<UIController>();
ui.LevelCompletePanel = Hidden("LevelCompletePanel");
ui.LevelFailPanel = Hidden("LevelFailPanel");
EnemySwordAttack jaw = Make("WolfJaw").AddComponent<EnemySwordAttack>();
jaw.health = Make("HealthBar").AddComponent<Image>();
GameObject[] wolves = new GameObject[2];
for (int i = 0; i < 2; i++)
{
	// The wolves start at z 10 and 15, outside their stopping distance of 2, so they first run at
	// the player.
	wolves[i] = Make("Wolf" + (i + 1), "Untagged", 10 + 5 * i);
	wolves[i].AddComponent<NavMeshAgent>().stoppingDistance = 2;
	wolves[i].AddComponent<Animation>();
	wolves[i].AddComponent<AudioSource>();
	EnemyAiWolf wolf = wolves[i].AddComponent<EnemyAiWolf>();
	wolf.Blood = Hidden("WolfBlood", wolves[i].transform);
	wolf.EndPoint = exit;
}
Make("EnemyGenerator").AddComponent<EnemyGenerator>().wolfs = wolves;
// This first frame runs every Awake and Start before anything is sent.
Frames(1);

Step("moves the mouse (\"Mouse X\" 30) for 10 frames");
ControlFreak2.CF2Input.SetAxis("Mouse X", 30);
Frames(10);
ControlFreak2.CF2Input.SetAxis("Mouse X", 0);
Step("the camera's yaw is now " + camera.transform.eulerAngles.y.ToString("F1"));

for (int bite = 1; bite <= 3; bite++)
{
	Step("a wolf bites the player");
	// This plays the physics engine's part: the jaw's trigger is told that the player's collider
	// touched it.
	jaw.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
	Frames(5);
}
// At 0.05 per bite, as the tests expect, three bites leave 0.85.
Step("the player's health is " + jaw.health.fillAmount.ToString("F2"));

void Kill(GameObject wolf)
{
	Step(wolf.name + " runs up to the player");
	// z 1 is inside the stopping distance of 2, so one frame lets the wolf stop and turn to bite.
	wolf.transform.position = new Vector3(0, 0, 1);
	Frames(1);
	for (int hit = 1; hit <= 4; hit++)
	{
		Step("the sword hits " + wolf.name);
		wolf.SendMessage("OnTriggerEnter", sword.GetComponent<Collider>());
		Frames(6);
	}
}

Kill(wolves[0]);
Kill(wolves[1]);
Frames(1);
// Instantiate names the copies: Wolf1(Clone), then a copy of that one, Wolf1(Clone)(Clone).
Kill(GameObject.Find("Wolf1(Clone)"));
Kill(GameObject.Find("Wolf1(Clone)(Clone)"));

// Four dead wolves are expected to show the exit, which every wolf holds as EndPoint.
Step("the exit is showing: " + exit.activeSelf + "; the player enters it");
exit.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
Frames(1);
Step("the level-complete panel is showing: " + ui.LevelCompletePanel.activeSelf);

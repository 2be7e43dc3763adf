/*
 * Checks the scripts in src/ one scenario at a time. Each test builds a small scene from the base
 * class's Make, Hidden and Frames helpers, sends trigger contacts with Enter, runs frames on Host
 * and asserts on the objects and pref values the scripts changed. Several tests play their level
 * twice after Host.NewScene to show that counters start again from zero. PlayerPrefs and
 * ConsoliAds.Instance are static and survive Host.NewScene, so a test that depends on them sets
 * them itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 and 9 to 20 of the jobs list: the splash logo and the levels.</summary>
public class LevelTests : SceneTest
{
	/// <summary>
	/// The logo is a child of Splash, and Splash is what LogoAnim shows or hides, so the parent is
	/// returned; the frame runs LogoAnim's Awake and Start.
	/// </summary>
	static GameObject Logo()
	{
		GameObject logo = Make("Logo");
		logo.transform.parent = Make("Splash").transform;
		logo.AddComponent<LogoAnim>();
		Frames(1);
		return logo.transform.parent.gameObject;
	}

	[Fact]
	public void SplashLogoAsksForAdsAtItsEndAndHidesAtOnceOnReturn()
	{
		GameObject splash = Logo();
		Assert.True(splash.activeSelf);
		Assert.Equal(-1, ConsoliAds.Instance.interstitial);
		// GetChild(0) is the logo, so OnAnimEnd reaches its LogoAnim as an animation event would.
		splash.transform.GetChild(0).gameObject.SendMessage("OnAnimEnd");
		Assert.False(splash.activeSelf);
		Assert.Equal(9, ConsoliAds.Instance.banner);
		Assert.Equal(0, ConsoliAds.Instance.interstitial);

		Host.NewScene();
		// The instance is replaced because the banner 9 asked for above would otherwise still be
		// recorded.
		ConsoliAds.Instance = new ConsoliAds();
		PlayerPrefs.SetInt("Menu", 1);
		Assert.True(Logo().activeSelf);
		Assert.Equal(-1, ConsoliAds.Instance.banner);

		Host.NewScene();
		PlayerPrefs.SetInt("Menu", 0);
		Assert.False(Logo().activeSelf);
		Assert.Equal(9, ConsoliAds.Instance.banner);
		Assert.Equal(0, ConsoliAds.Instance.interstitial);
	}

	/// <summary>
	/// The fourth object is the camera, kept in the same array so that one Select checks all four.
	/// </summary>
	static GameObject[] Level(int weapon)
	{
		PlayerPrefs.SetInt("WeaponSelect", weapon);
		GameObject[] players = { Make("P1"), Hidden("P2"), Make("P3"), Make("cam") };
		GameManager manager = Make("GameManager").AddComponent<GameManager>();
		manager.Player = players.Take(3).ToArray();
		manager.cam = players[3];
		Frames(1);
		return players;
	}

	[Fact]
	public void LevelStartShowsTheChosenPlayerOnly()
	{
		// A banner is shown first, so the assertion after Level can see that the level start hid
		// it.
		ConsoliAds.Instance.ShowBanner(9);
		PlayerPrefs.SetInt("TargetReached", 1);
		// With weapon 2, P2 is expected to show alone; with weapon 0 below, P1 and P3 stay as
		// built. The camera is hidden in both cases.
		Assert.Equal(new[] { false, true, false, false }, Level(2).Select(p => p.activeSelf));
		Assert.Equal(-1, ConsoliAds.Instance.banner);
		Assert.Equal(0, PlayerPrefs.GetInt("TargetReached"));

		Host.NewScene();
		Assert.Equal(new[] { true, false, true, false }, Level(0).Select(p => p.activeSelf));
	}

	[Fact]
	public void CameraFollowsThePlayerThenTurnsWithTheMouseAlone()
	{
		GameObject player = Make("Player", "Player");
		player.transform.eulerAngles = new Vector3(0, 90, 0);
		SmoothFollow follow = Make("Camera").AddComponent<SmoothFollow>();
		follow.transform.position = new Vector3(0, 5, -10);
		Frames(6);
		float yaw = follow.transform.eulerAngles.y;
		Assert.InRange(yaw, 60, 89);
		Assert.Equal(24, follow.transform.eulerAngles.x, 2);
		Vector3 offset = follow.transform.position - player.transform.position;
		Assert.Equal(10, new Vector3(offset.x, 0, offset.z).magnitude, 3);
		Assert.Equal(5, offset.y, 3);
		Frames(3);
		Assert.Equal(yaw, follow.transform.eulerAngles.y, 2);

		// The axis is cleared after one frame, so only that frame's input turns the camera, by 5
		// to 15 degrees.
		ControlFreak2.CF2Input.SetAxis("Mouse X", 50);
		Frames(1);
		ControlFreak2.CF2Input.SetAxis("Mouse X", 0);
		Assert.InRange(follow.transform.eulerAngles.y, yaw + 5, yaw + 15);

		SmoothFollow shaking = Make("Shaking").AddComponent<SmoothFollow>();
		shaking.transform.position = new Vector3(0, 5, -10);
		shaking.canShake = true;
		// The frames here are 0.125 s long, so each block of four asserted below is half a second:
		// height 5 for the first half second, rising in the second, falling in the third.
		float[] heights = Enumerable.Range(0, 12).Select(i => { Host.Frame(0.125f); return shaking.transform.position.y; }).ToArray();
		Assert.All(heights.Take(4), y => Assert.Equal(5, y));
		Assert.All(Enumerable.Range(4, 4), i => Assert.True(heights[i] > heights[i - 1]));
		Assert.All(Enumerable.Range(8, 4), i => Assert.True(heights[i] < heights[i - 1]));
	}

	/// <summary>
	/// The fields are set by reflection so one helper serves every enemy type. GetField gives null
	/// for a type with no Blood field, and ?. then skips it.
	/// </summary>
	static T Enemy<T>(string name, float x, float z, GameObject exit) where T : MonoBehaviour, new()
	{
		GameObject enemy = Make(name, "Untagged", x, z);
		enemy.AddComponent<NavMeshAgent>().stoppingDistance = 2;
		enemy.AddComponent<Animation>();
		enemy.AddComponent<Animator>();
		enemy.AddComponent<AudioSource>();
		T script = enemy.AddComponent<T>();
		typeof(T).GetField("EndPoint").SetValue(script, exit);
		typeof(T).GetField("Blood")?.SetValue(script, Hidden("Blood", enemy.transform));
		return script;
	}

	[Fact]
	public void WolvesChaseBiteDieAndTwoMoreComeBeforeTheExit()
	{
		Make("Player", "Player");
		GameObject weapon = Make("Sword", "weapon");
		GameObject exit = Hidden("Exit");
		EnemyAiWolf first = Enemy<EnemyAiWolf>("Wolf", 0, 10, exit);
		EnemyAiWolf second = Enemy<EnemyAiWolf>("Wolf2", 10, 0, exit);
		Make("EnemyGenerator").AddComponent<EnemyGenerator>().wolfs = new[] { first.gameObject, second.gameObject };
		Frames(1);
		Assert.True(first.anim.IsPlaying("run"));
		Assert.Equal(0, first.nav.destination.z);

		// z 1 is within the stopping distance of 2. The player is at the origin, straight behind
		// along -z, so LookAt gives atan2(0, -1), a yaw of 180.
		first.transform.position = new Vector3(0, 0, 1);
		Frames(1);
		Assert.True(first.nav.isStopped);
		Assert.True(first.anim.IsPlaying("standBite"));
		Assert.Equal(180, first.transform.eulerAngles.y, 2);

		// One hit shows the blood and five frames hide it again. Three hits leave the wolf alive,
		// and the second wolf falls to four, so a wolf dies on its fourth hit.
		Enter(first.gameObject, weapon);
		Assert.True(first.Blood.activeSelf);
		Frames(5);
		Assert.False(first.Blood.activeSelf);
		Enter(first.gameObject, weapon, 2);
		Frames(1);
		Assert.False(first.isDead);
		Enter(first.gameObject, weapon, 2);
		Frames(1);
		Assert.True(first.anim.IsPlaying("death"));
		Assert.False(first.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, EnemyAiWolf.TotalDeath);
		// TotalDeath is static and counts across wolves. No copy is made after the first death.
		Assert.Null(GameObject.Find("Wolf(Clone)"));

		second.transform.position = new Vector3(20, 0, 0);
		Enter(second.gameObject, weapon, 4);
		Frames(2);
		Assert.Equal(2, EnemyAiWolf.TotalDeath);
		// After the second death, two copies are expected: Wolf(Clone), back at the first wolf's
		// starting z of 10, and a copy of that one where the second wolf died, at x 20.
		GameObject template = GameObject.Find("Wolf(Clone)"), copy = GameObject.Find("Wolf(Clone)(Clone)");
		Assert.Equal(10, template.transform.position.z);
		Assert.Equal(20, copy.transform.position.x);
		Frames(1);
		Assert.True(copy.GetComponent<Animation>().IsPlaying("run"));

		Enter(template, weapon, 4);
		Frames(1);
		Assert.False(exit.activeSelf);
		Enter(copy, weapon, 4);
		Frames(1);
		Assert.Equal(4, EnemyAiWolf.TotalDeath);
		// The exit waits for the fourth death, so both copies must be killed.
		Assert.True(exit.activeSelf);
	}

	[Fact]
	public void ElephantsDieOnTheFifthBulletAndTheSecondDeathShowsTheExit()
	{
		// Played twice, as when the level is loaded again: the deaths count from zero.
		for (int play = 0; play < 2; play++)
		{
			Host.NewScene();
			Make("Player", "Player");
			GameObject bullet = Make("Bullet", "Bullet");
			GameObject exit = Hidden("Exit");
			EnemyAiElephent first = Enemy<EnemyAiElephent>("Elephant", 0, 10, exit);
			// At z 1 this elephant starts inside its stopping distance, so it attacks on the first
			// frame while the other ambles.
			EnemyAiElephent second = Enemy<EnemyAiElephent>("Elephant2", 0, 1, exit);
			Frames(1);
			Assert.True(first.anim.IsPlaying("amble"));
			Assert.True(second.anim.IsPlaying("TuskComboAttack"));

			// The sword contact is expected to do nothing, because elephants count only bullets:
			// four bullets leave the first alive and the fifth kills it.
			Enter(first.gameObject, Make("Sword", "weapon"));
			Enter(first.gameObject, bullet, 4);
			Frames(1);
			Assert.False(first.isDead);
			Enter(first.gameObject, bullet);
			Frames(1);
			Assert.True(first.anim.IsPlaying("death"));
			Assert.False(exit.activeSelf);
			Enter(second.gameObject, bullet, 5);
			Frames(1);
			Assert.True(exit.activeSelf);
		}
	}

	[Fact]
	public void SliderEnemyWalksAttacksAndDiesOnTheFifthHit()
	{
		Make("Player", "Player");
		GameObject weapon = Make("Sword", "weapon");
		GameObject exit = Hidden("Exit");
		EnemyHealth enemy = Enemy<EnemyHealth>("Enemy", 0, 10, exit);
		enemy.health = Make("Health").AddComponent<Slider>();
		enemy.health.value = 1;
		Frames(1);
		Assert.True(enemy.anim.GetBool("Walk"));
		Assert.Equal(0, enemy.nav.destination.z);
		enemy.transform.position = new Vector3(0, 0, 1);
		Frames(1);
		Assert.False(enemy.anim.GetBool("Walk"));
		Assert.True(enemy.anim.GetBool("Attack"));

		// Death and the exit follow within the fifth Enter itself, with no frame run in between.
		Enter(enemy.gameObject, weapon, 4);
		Assert.False(exit.activeSelf);
		Enter(enemy.gameObject, weapon);
		Assert.True(enemy.anim.GetBool("Dead"));
		Assert.True(exit.activeSelf);
		// Moving the dead enemy away checks that it no longer walks after the player.
		enemy.transform.position = new Vector3(0, 0, 10);
		Frames(1);
		Assert.True(enemy.nav.isStopped);
		Assert.False(enemy.anim.GetBool("Walk"));
	}

	static UIController Panels()
	{
		UIController ui = Make("UIController").AddComponent<UIController>();
		ui.LevelCompletePanel = Hidden("LevelComplete");
		ui.LevelFailPanel = Hidden("LevelFail");
		return ui;
	}

	[Fact]
	public void PlayerBleedsOnEachHitAndTheTwentiethFailsTheLevel()
	{
		GameObject player = Make("Player", "Player");
		GameObject blood = Hidden("Blood", player.transform);
		player.AddComponent<Animator>();
		UIController ui = Panels();
		EnemySwordAttack sword = Make("EnemySword").AddComponent<EnemySwordAttack>();
		sword.health = Make("HealthBar").AddComponent<Image>();
		Frames(1);
		// Each hit takes 0.05 off the bar (1 to 0.95), so 1 + 18 + 1 hits make the twentieth,
		// which sets Death.
		Enter(sword.gameObject, player);
		Assert.Equal(0.95f, sword.health.fillAmount, 4);
		Assert.True(blood.activeSelf);
		Frames(4);
		Assert.False(blood.activeSelf);

		Enter(sword.gameObject, player, 18);
		Assert.False(player.GetComponent<Animator>().GetBool("Death"));
		Enter(sword.gameObject, player);
		Assert.True(player.GetComponent<Animator>().GetBool("Death"));
		// The fail panel shows on the fifth frame after death, not the fourth.
		Frames(4);
		Assert.False(ui.LevelFailPanel.activeSelf);
		Frames(1);
		Assert.True(ui.LevelFailPanel.activeSelf);
	}

	/// <summary>
	/// A fresh bullet is used for each shot; it is returned so the caller can see whether the
	/// target destroyed it.
	/// </summary>
	static GameObject Shoot(GameObject target)
	{
		GameObject bullet = Make("Bullet", "Bullet");
		Enter(target, bullet);
		return bullet;
	}

	[Fact]
	public void TheEleventhBulletTopplesATargetAndTheFifthTargetShowsTheExit()
	{
		// Played twice, as when the level is loaded again: the fallen targets count from zero.
		for (int play = 0; play < 2; play++)
		{
			Host.NewScene();
			GameObject exit = Hidden("Exit");
			GameObject[] targets = Enumerable.Range(1, 5).Select(i => Make("Target" + i)).ToArray();
			foreach (GameObject target in targets)
			{
				target.AddComponent<Shootingange>().EndPoint = exit;
			}
			Frames(1);
			for (int i = 0; i < 10; i++)
			{
				// Each of the first ten bullets is expected to be destroyed on contact, so the
				// bullet converts to false.
				Assert.False(Shoot(targets[0]));
			}
			Assert.Null(targets[0].GetComponent<Rigidbody>());
			Shoot(targets[0]);
			// The eleventh bullet topples the target by giving it a non-kinematic Rigidbody, which
			// turns kinematic again on the fiftieth frame.
			Assert.False(targets[0].GetComponent<Rigidbody>().isKinematic);
			Frames(49);
			Assert.False(targets[0].GetComponent<Rigidbody>().isKinematic);
			Frames(1);
			Assert.True(targets[0].GetComponent<Rigidbody>().isKinematic);

			// A shot at a fallen target must not count it again, or the exit would show one target
			// early.
			Shoot(targets[0]);
			for (int t = 1; t < 5; t++)
			{
				Assert.False(exit.activeSelf);
				for (int i = 0; i < 11; i++)
				{
					Shoot(targets[t]);
				}
			}
			Assert.True(exit.activeSelf);
		}
	}

	[Fact]
	public void TheFifthHitFellsATreeAndTheFifthTreeShowsTheExit()
	{
		// Played twice, as when the level is loaded again: the felled trees count from zero.
		for (int play = 0; play < 2; play++)
		{
			Host.NewScene();
			GameObject weapon = Make("Axe", "weapon");
			GameObject exit = Hidden("Exit");
			GameObject[] trees = Enumerable.Range(1, 5).Select(i => Make("Tree" + i)).ToArray();
			foreach (GameObject tree in trees)
			{
				tree.AddComponent<TreeCutting>().EndPoint = exit;
			}
			Frames(1);
			// Four hits leave the tree standing. Of the next two, the fifth fells it and the sixth
			// is extra.
			Enter(trees[0], weapon, 4);
			Assert.Null(trees[0].GetComponent<Rigidbody>());
			Enter(trees[0], weapon, 2);
			Assert.False(trees[0].GetComponent<Rigidbody>().isKinematic);
			Frames(50);
			Assert.True(trees[0].GetComponent<Rigidbody>().isKinematic);

			for (int t = 1; t < 5; t++)
			{
				Assert.False(exit.activeSelf);
				Enter(trees[t], weapon, 5);
			}
			Assert.True(exit.activeSelf);
		}
	}

	[Fact]
	public void GuiderMovesPointByPointThenTheExitShows()
	{
		GameObject player = Make("Player", "Player");
		GameObject exit = Hidden("Exit");
		GuideMarker marker = Make("GuideMarker").AddComponent<GuideMarker>();
		marker.guidespoint = new[] { Make("Point0", "Untagged", 0, 5), Make("Point1", "Untagged", 0, 10), Make("Point2", "Untagged", 0, 15) };
		marker.Guider = Make("Guider");
		marker.EndPoint = exit;
		Frames(1);
		Assert.Equal(5, marker.Guider.transform.position.z);
		// A weapon contact is expected not to move the guider; only the player's contacts step it
		// from z 5 to 10 and then 15.
		Enter(marker.gameObject, Make("Sword", "weapon"));
		Enter(marker.gameObject, player);
		Assert.Equal(10, marker.Guider.transform.position.z);
		Enter(marker.gameObject, player);
		Assert.Equal(15, marker.Guider.transform.position.z);
		Assert.False(exit.activeSelf);
		// The contact after the last point hides the guider and shows the exit.
		Enter(marker.gameObject, player);
		Assert.False(marker.Guider.activeSelf);
		Assert.True(exit.activeSelf);
	}

	[Fact]
	public void ThePlayerReachingTheExitCompletesTheLevel()
	{
		UIController ui = Panels();
		GameObject exit = Make("Exit");
		exit.AddComponent<EndPointComplete>();
		Frames(1);
		// An untagged object reaching the exit completes nothing; only the one tagged Player does.
		Enter(exit, Make("Elephant"));
		Assert.False(ui.LevelCompletePanel.activeSelf);
		Enter(exit, Make("Player", "Player"));
		Assert.True(ui.LevelCompletePanel.activeSelf);
		Assert.False(ui.LevelFailPanel.activeSelf);
	}

	[Fact]
	public void ATrunkFallsAtARandomPointEveryOneAndAHalfSeconds()
	{
		TrunkGenerator generator = Make("TrunkGenerator").AddComponent<TrunkGenerator>();
		generator.MainTrunk = Hidden("MainTrunk");
		// The points stand at x 0, 10 and 20, each turned to a yaw equal to its x, so every point
		// has its own position and rotation for the clone to match.
		generator.Trunk = Enumerable.Range(0, 3).Select(i => Make("Point" + i, "Untagged", i * 10, 0)).ToArray();
		foreach (GameObject point in generator.Trunk)
		{
			point.transform.eulerAngles = new Vector3(0, point.transform.position.x, 0);
		}
		Frames(1);
		for (int fall = 0; fall < 2; fall++)
		{
			// No trunk is expected in the first 14 frames of each period, and one is expected on
			// the fifteenth.
			Frames(14);
			Assert.Null(GameObject.Find("MainTrunk(Clone)"));
			Frames(1);
			Transform trunk = GameObject.Find("MainTrunk(Clone)").transform;
			Assert.Contains(generator.Trunk, p => p.transform.position.Equals(trunk.position) && p.transform.rotation.Equals(trunk.rotation));
			// The found clone is renamed so that the next Find sees only the trunk made after it.
			trunk.name = "Fallen";
		}
	}

	[Fact]
	public void ABulletIsGoneTwoSecondsAfterItAppears()
	{
		Make("Bullet", "Bullet").AddComponent<DestroyBullet>();
		// The bullet is expected to survive 20 frames and be gone on the twenty-first.
		Frames(20);
		Assert.NotNull(GameObject.Find("Bullet"));
		Frames(1);
		Assert.Null(GameObject.Find("Bullet"));
	}
}

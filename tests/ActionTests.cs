using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's actions in a level (jobs 10-15, 21, 22) and the rules they rest on, driven through the host in
/// MARS-4 (teleport intro; the camera test in MARS-1, drop-ship intro) with the host's commands.
/// </summary>
public class ActionTests
{
	static readonly int[] ExplosionSounds = { 6, 7, 8, 9, 22, 23, 24 };

	// Into the level (MARS-4 by default) until the player has control, then past the first shot cooldown (0.5 s).
	static Driver Play(string level = "MARS-4")
	{
		Driver driver = new Driver();
		driver.EnterLevel("MenuMars", level);
		driver.Run("wait 0.6");
		return driver;
	}

	static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static CacheControl Cache
	{
		get { return Get<CacheControl>("CacheHolder"); }
	}

	// How many times sound N of "Sounds" played in the printed lines.
	static int Played(string printed, int sound)
	{
		return printed.Split('\n').Count(line => line.Trim() == "[sound] Sounds#" + sound);
	}

	// The body of the first pooled object of that name that is out (its collider on).
	static Rigidbody Flying(string name)
	{
		return Engine.Objects.First(candidate => candidate.name == name && candidate.GetComponent<Collider>().enabled).GetComponent<Rigidbody>();
	}

	// Job 10: PressRight drives and spins the wheels, release stops the push, no push without ground, PressJump jumps with sound 1.
	[Fact]
	public void DriveAndJumpMoveTheVehicle()
	{
		using (Driver driver = Play())
		{
			Rigidbody body = Get<Rigidbody>("Player");
			driver.Run("tap PressRight", "wait 0.5", "tap ReleaseRight");
			float speed = body.velocity.x;
			Assert.True(speed > 5 && body.position.x > 1, "PressRight drives right");
			Assert.NotEqual(0f, GameObject.Find("WheelReverseRotate").transform.localEulerAngles.z);
			driver.Run("wait 0.5");
			Assert.Equal(speed, body.velocity.x);
			driver.Run("part WheelFrontCollision Ground", "part WheelMiddleCollision Ground", "part WheelRearCollision Ground", "tap PressLeft", "wait 0.5");
			Assert.Equal(speed, body.velocity.x);
			driver.Run("touch WheelMiddleCollision Ground", "wait 0.2", "tap ReleaseLeft");
			Assert.True(body.velocity.x < speed, "PressLeft pushes back once a wheel is on the ground");
			string printed = driver.Run("tap PressJump", "wait 0.1");
			Assert.Equal(1, Played(printed, 1));
			Assert.True(body.velocity.y > 10);
		}
	}

	// Job 11: PressFire takes one Shot1 and one Shot2 from their pools with sound 0; a shot touching a rock bursts and returns.
	[Fact]
	public void FireShootsFromThePoolsAndShotsBurst()
	{
		using (Driver driver = Play())
		{
			CacheControl cache = Cache;
			string printed = driver.Run("tap PressFire", "wait 0.05");
			Assert.Equal(1, Played(printed, 0));
			Assert.Equal(3, cache.playerShot1Pool.Count);
			Assert.Equal(5, cache.playerShot2Pool.Count);
			Rigidbody shot = Flying("Shot1(Clone)");
			Assert.True(shot.velocity.x >= 40);
			Assert.True(Flying("Shot2(Clone)").velocity.y >= 30);
			driver.Run("touch Shot1(Clone) Rock1", "wait 0.05");
			Assert.Equal(4, cache.playerShot1Pool.Count);
			Assert.Equal(24, cache.shotExplosionPool.Count);
			Assert.Equal(new Vector3(-500, -500, -500), shot.position);
			driver.Run("wait 1.2");
			Assert.Equal(25, cache.shotExplosionPool.Count);
		}
	}

	// Job 12: the zone spawns a saucer after its initial delay; a player shot explodes it (random explosion sound, ring debris) and the count drops.
	[Fact]
	public void ZoneSpawnsSaucersThatPlayerShotsExplode()
	{
		using (Driver driver = Play())
		{
			UFOSpawnControl zone = Get<UFOSpawnControl>("UFOSpawn");
			CacheControl cache = Cache;
			Assert.Equal(1, zone.enemy1Count);
			Assert.Equal(9, cache.enemy1Pool.Count);
			string printed = driver.Run("tap PressFire", "wait 0.05", "touch Shot1(Clone) Rigid", "wait 0.05");
			Assert.Equal(1, ExplosionSounds.Sum(sound => Played(printed, sound)));
			Assert.Equal(0, zone.enemy1Count);
			Assert.Equal(10, cache.enemy1Pool.Count);
			Assert.Contains(Engine.Objects, candidate => candidate.name == "Enemy1Explosion(Clone)(Clone)" && candidate.GetComponentsInChildren<Renderer>().Any(piece => piece.enabled));
		}
	}

	// Job 13: shells drop (19) and clang (10), the missile launches (21), the beam cycles, rocks break (2), the grenade rock frees its grenade, blocks move, the limit collider parks.
	[Fact]
	public void GroundHazardsReact()
	{
		using (Driver driver = Play())
		{
			Assert.Contains("[sound] Sounds#19", driver.Output);
			Assert.Contains("[sound] Sounds#21", driver.Output);
			Assert.True(Cache.enemy4ShotPool.Count < 15);
			Transform[] movers = { GameObject.Find("BlockMove").transform, GameObject.Find("BlockMoveHor").transform, GameObject.Find("PlatformGroundMove").transform };
			Vector3[] start = movers.Select(mover => mover.position).ToArray();
			Collider beam = GameObject.Find("Enemy8").transform.Find("Particles").GetComponent<Collider>();
			List<bool> beamStates = new List<bool>();
			for (int step = 0; step < 20; step++)
			{
				driver.Run("wait 0.25");
				beamStates.Add(beam.enabled);
			}
			Assert.Contains(true, beamStates);
			Assert.Contains(false, beamStates);
			Assert.All(Enumerable.Range(0, 3), index => Assert.NotEqual(start[index], movers[index].position));
			float blockFall = GameObject.Find("BlockFall").transform.position.y;
			string printed = driver.Run("tap PressFire", "wait 0.05", "touch Shot1(Clone) Enemy4Shot(Clone)", "touch Shot2(Clone) Rock2", "touch Wheel BlockFall", "wait 0.05");
			Assert.Equal(1, Played(printed, 10));
			Assert.Equal(1, Played(printed, 2));
			Assert.False(Get<Renderer>("Rock2").enabled);
			driver.Run("tap ReleaseFire", "wait 0.5", "tap PressFire", "wait 0.05", "touch Shot1(Clone) GrenadeRock", "wait 0.5");
			Rigidbody grenade = Get<Rigidbody>("Grenade");
			Assert.True(grenade.GetComponent<Renderer>().enabled && grenade.velocity.x < 0, "the grenade rolls out");
			Assert.True(GameObject.Find("BlockFall").transform.position.y < blockFall);
			driver.Run("touch Grenade1 LimitCollider", "wait 0.05");
			Rigidbody parked = Get<Rigidbody>("Grenade1");
			Assert.Equal(new Vector3(-500, -500, -500), parked.position);
			Assert.False(parked.GetComponent<Collider>().enabled || parked.GetComponent<Renderer>().enabled);
		}
	}

	// Job 14: each pickup grants its power with sound 17 (turbo, triple shots, shield) and flies to the camera, then disappears.
	[Fact]
	public void PickupsGrantTheirPowers()
	{
		using (Driver driver = Play())
		{
			GameObject turbo = GameObject.Find("TurboPower");
			Transform mesh = turbo.transform.Find("Mesh");
			Transform camera = GameObject.Find("CameraHolder").transform;
			float distance = Math.Abs(mesh.position.x - camera.position.x);
			string printed = driver.Run("touch Player TurboPower", "touch Player ShotPower", "touch Player ShieldPower", "wait 0.5");
			Assert.Equal(3, Played(printed, 17));
			Assert.True(Get<PlayerControl>("Player").turboActive);
			Assert.NotNull(GameObject.Find("PlayerShield"));
			Assert.True(Math.Abs(mesh.position.x - camera.position.x) < distance * 0.6f, "the pickup flies to the camera");
			driver.Run("wait 0.6", "tap PressFire", "wait 0.05");
			Assert.False(turbo.activeSelf);
			Assert.Equal(2, Cache.playerShot1Pool.Count);
			Assert.Equal(3, Cache.playerShot2Pool.Count);
		}
	}

	// Job 15: the camera leads the driving player, a CameraTrigger zone eases it to the zone's static offset, and the zone's end makes it follow again.
	[Fact]
	public void CameraFollowsAndSwitchesInTriggerZones()
	{
		using (Driver driver = Play("MARS-1"))
		{
			Transform camera = GameObject.Find("CameraHolder").transform;
			Transform player = GameObject.Find("Player").transform;
			driver.Run("tap PressRight", "wait 2");
			Assert.True(camera.position.x > player.position.x + 3, "the camera leads");
			driver.Run("touch WheelMiddleCollision CameraTrigger", "wait 3");
			Assert.True(Get<CameraFollow>("CameraHolder").cameraStatic);
			Assert.Equal(player.position.x + 6, camera.position.x, 1);
			Assert.Equal(player.position.y + 3, camera.position.y, 1);
			driver.Run("touch WheelMiddleCollision CameraTriggerFollow", "wait 3");
			Assert.False(Get<CameraFollow>("CameraHolder").cameraStatic);
			Assert.Equal(player.position.x + 8, camera.position.x, 1);
			Assert.Equal(player.position.y + 5.5f, camera.position.y, 1);
		}
	}

	// Job 21: sky and teleporter turn, bubbles play, the decal sits on the ground, sorting orders, shadow/extra collider/shield follow, debris is cleared, an off-screen shot is recycled, materials flash.
	[Fact]
	public void PropsAndEffectsRun()
	{
		using (Driver driver = Play())
		{
			Transform sky = GameObject.Find("SkyMove").transform;
			float skyAngle = sky.eulerAngles.y;
			Transform teleporter = GameObject.Find("TeleporterRotate").transform;
			Quaternion turn = teleporter.rotation;
			Material greenFlash = (Material)typeof(MaterialControl).GetField("greenFlash", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Color flash = greenFlash.color;
			driver.Run("touch Player ShieldPower", "tap PressRight", "wait 1.01");
			Assert.NotEqual(skyAngle, sky.eulerAngles.y);
			Assert.NotEqual(turn, teleporter.rotation);
			Assert.NotEqual(flash, greenFlash.color);
			Assert.True(GameObject.Find("Bubbles").transform.Find("Bubbles").GetComponent<ParticleSystem>().isPlaying);
			Assert.Equal(0.1f, GameObject.Find("ShadowDecal").transform.position.y, 3);
			Assert.True(Get<Renderer>("ShadowDecal").enabled);
			Assert.Equal(6000, Get<Renderer>("ShadowSpriteSort").sortingOrder);
			Assert.Equal(-5, Get<Renderer>("SunParticles").sortingOrder);
			Vector3 player = GameObject.Find("Player").transform.position;
			Assert.True(player.x > 5);
			Assert.Equal(player + new Vector3(0, 10, 0), GameObject.Find("PlayerShadow").transform.position);
			Assert.True((player - GameObject.Find("PlayerColliderExtra").transform.position).magnitude < 0.5f);
			Assert.True((player + new Vector3(0, 5, 0) - GameObject.Find("PlayerShield").transform.position).magnitude < 0.5f);
			driver.Run("tap PressFire", "wait 0.05", "touch Shot2(Clone) Rock1", "wait 0.05");
			GameObject piece = Engine.Objects.First(candidate => candidate.name == "Piece1" && candidate.activeInHierarchy && candidate.GetComponent<Collider>().enabled);
			driver.Run("touch Piece1 DisableColliding", "wait 0.05");
			Assert.False(piece.activeSelf);
			// The stand-in camera sees everything: a shot leaving the screen is its renderer going out of view.
			Rigidbody shot = Flying("Shot1(Clone)");
			shot.transform.Find("Mesh").GetComponent<Renderer>().enabled = false;
			driver.Run("wait 0.05");
			Assert.Equal(4, Cache.playerShot1Pool.Count);
			Assert.Equal(new Vector3(-500, -500, -500), shot.position);
		}
	}

	// Job 22: DrawCollider draws in red in the object's frame, reCalcCubeTexture re-tiles the cube's uvs after a scale change, the FPS label stays hidden.
	[Fact]
	public void EditorToolsAndHiddenFpsCounter()
	{
		using (Driver driver = Play())
		{
			GameObject drawn = GameObject.Find("DrawCollider");
			typeof(DrawCollider).GetMethod("OnDrawGizmos", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(drawn.GetComponent<DrawCollider>(), null);
			Assert.Equal(Color.red, Gizmos.color);
			Assert.Equal(drawn.transform.localToWorldMatrix, Gizmos.matrix);
			GameObject cube = GameObject.Find("ReCalcCubeTexture");
			cube.transform.localScale = new Vector3(6, 1, 3);
			driver.Run("tap reCalcCubeTexture");
			Vector2[] uvs = cube.GetComponent<MeshFilter>().mesh.uv;
			Assert.Equal(new Vector2(6, 1), uvs[3]);
			Assert.Equal(new Vector2(3, 1), uvs[17]);
			Assert.Equal(TextureWrapMode.Repeat, cube.GetComponent<Renderer>().sharedMaterial.mainTexture.wrapMode);
			GameObject fps = Engine.Objects.First(candidate => candidate.name == "FPSText");
			Assert.False(fps.activeSelf);
			Assert.Equal("", fps.GetComponent<UILabel>().text);
		}
	}

	// Jump: one jump per press, none within 0.3 s of the last; fire: one volley per press, none within 0.5 s of the last.
	[Fact]
	public void JumpAndFireLatchesAndCooldowns()
	{
		using (Driver driver = Play())
		{
			string printed = driver.Run("tap PressJump", "wait 0.5", "tap ReleaseJump", "wait 0.05", "tap PressJump", "wait 0.1", "tap ReleaseJump", "wait 0.05", "tap PressJump", "wait 0.05");
			Assert.Equal(2, Played(printed, 1));
			Assert.Equal(1, Played(driver.Run("wait 0.3"), 1));
			printed = driver.Run("tap PressFire", "wait 1", "tap ReleaseFire", "wait 0.05", "tap PressFire", "wait 0.1", "tap ReleaseFire", "wait 0.05", "tap PressFire", "wait 0.05");
			Assert.Equal(2, Played(printed, 0));
			Assert.Equal(1, Played(driver.Run("wait 0.4"), 0));
		}
	}

	// Driving stops adding speed at 14, and at 26 once turbo is collected.
	[Fact]
	public void SpeedIsCappedAndTurboRaisesTheCap()
	{
		using (Driver driver = Play())
		{
			Rigidbody body = Get<Rigidbody>("Player");
			driver.Run("tap PressRight", "wait 3");
			float speed = body.velocity.magnitude;
			Assert.InRange(speed, 14f, 15.2f);
			driver.Run("wait 1");
			Assert.Equal(speed, body.velocity.magnitude);
			driver.Run("touch Player TurboPower", "wait 3");
			Assert.InRange(body.velocity.magnitude, 26f, 27.2f);
		}
	}

	// Each volley takes different shots from the pools, and a shot recycled again is not pushed twice.
	[Fact]
	public void PoolsGiveEachObjectOnceAndTakeItBackOnce()
	{
		using (Driver driver = Play())
		{
			CacheControl cache = Cache;
			driver.Run("tap PressFire", "wait 0.05", "tap ReleaseFire", "wait 0.5", "tap PressFire", "wait 0.05", "tap ReleaseFire", "wait 0.5", "tap PressFire", "wait 0.05");
			Assert.Equal(3, Engine.Objects.Count(candidate => candidate.name == "Shot1(Clone)" && candidate.GetComponent<Collider>().enabled));
			Assert.Single(cache.playerShot1Pool);
			driver.Run("touch Shot1(Clone) Rock1", "wait 0.05", "tap Recycle", "tap Recycle");
			Assert.Equal(4, cache.playerShot1Pool.Distinct().Count());
			Assert.Equal(4, cache.playerShot1Pool.Count);
			Assert.Equal(6, cache.playerShot2Pool.Count);
			Assert.Equal(25, cache.shotExplosionPool.Count);
			Assert.Equal(15, cache.enemy4ShotPool.Count);
		}
	}

	// An explosion ring hands out its six slots in turn and the seventh explosion reuses the oldest slot.
	[Fact]
	public void ExplosionRingReusesItsOldestSlot()
	{
		using (Driver driver = Play())
		{
			List<Transform> ring = Engine.Objects.Where(candidate => candidate.name == "Rock4Explosion(Clone)(Clone)").Select(clone => clone.transform.Find("Piece1")).ToList();
			Assert.Equal(6, ring.Count);
			List<int> slots = new List<int>();
			for (int load = 0; load < 4; load++)
			{
				foreach (string target in new[] { "Rock4", "GrenadeRock" })
				{
					Vector3[] before = ring.Select(piece => piece.position).ToArray();
					driver.Run("tap PressFire", "wait 0.05", "touch Shot1(Clone) " + target, "tap ReleaseFire", "wait 0.5");
					slots.Add(Enumerable.Range(0, 6).Single(slot => ring[slot].position != before[slot]));
				}
				// Restart: the ring is kept with the CacheHolder.
				driver.Run("tap ExitPressed", "wait 0.6", "tap GameMenuRestartTap", "wait 0.5");
				driver.WaitForControl();
				driver.Run("wait 0.6");
			}
			Assert.Equal(6, slots.Take(6).Distinct().Count());
			Assert.Equal(slots.Take(2), slots.Skip(6));
		}
	}

	// A saucer drops shots only while there is ground below it.
	[Fact]
	public void SaucerFiresOnlyOverGround()
	{
		using (Driver driver = Play())
		{
			CacheControl cache = Cache;
			driver.Run("wait 6");
			Assert.True(cache.enemy1ShotPool.Count < 21, "the saucer fires over ground");
			Collider ground = Get<Collider>("Ground");
			ground.enabled = false;
			int shots = cache.enemy1ShotPool.Count;
			driver.Run("wait 2.5");
			Assert.Equal(shots, cache.enemy1ShotPool.Count);
			ground.enabled = true;
			driver.Run("wait 1.3");
			Assert.True(cache.enemy1ShotPool.Count < shots);
		}
	}

	// Saucers come in pattern order (1, 2, 3, 7) with a pause after each pass and stop at each type's cap; meteors every 3 s.
	[Fact]
	public void SpawnFollowsPatternOrderAndCaps()
	{
		using (Driver driver = Play())
		{
			UFOSpawnControl zone = Get<UFOSpawnControl>("UFOSpawn");
			List<int> order = new List<int>();
			List<int> steps = new List<int>();
			int[] counts = new int[4];
			for (int step = 0; step < 140; step++)
			{
				driver.Run("wait 0.1");
				int[] now = { zone.enemy1Count, zone.enemy2Count, zone.enemy3Count, zone.enemy7Count };
				for (int type = 0; type < 4; type++)
				{
					if (now[type] > counts[type])
					{
						order.Add(type);
						steps.Add(step);
					}
				}
				counts = now;
			}
			Assert.Equal(new[] { 0, 1, 2, 3, 0, 1, 2, 3 }, order);
			Assert.InRange(steps[2] - steps[1], 9, 11);
			Assert.InRange(steps[4] - steps[3], 29, 31);
			Assert.Equal(new[] { 2, 2, 2, 2 }, counts);
			Assert.Equal(4, zone.meteorCount);
			// Both Enemy2 saucers explode (as a shot would do): the next passes refill Enemy2 only, as Enemy1 is at its cap.
			driver.Run("tap Enemy2Explode", "wait 5");
			Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { zone.enemy1Count, zone.enemy2Count, zone.enemy3Count, zone.enemy7Count });
		}
	}

	// A destroyed turret drops no more shells while the other turret keeps firing.
	[Fact]
	public void DestroyedTurretStopsFiring()
	{
		using (Driver driver = Play())
		{
			string printed = driver.Run("tap PressFire", "wait 0.05", "touch Shot1(Clone) Enemy4", "wait 9");
			Assert.False(Get<Renderer>("Enemy4").enabled);
			Assert.Equal(15, Cache.enemy4ShotPool.Count);
			Assert.True(Played(printed, 19) >= 2, "Enemy5 goes on firing");
		}
	}
}

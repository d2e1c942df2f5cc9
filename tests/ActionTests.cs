using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's actions in a level and the rules they rest on, driven through the host with its commands, in
/// MARS-4 (teleport intro: the vehicle starts at rest at x 0) unless a test names another level.
/// </summary>
public class ActionTests
{
	static readonly int[] ExplosionSounds = { 6, 7, 8, 9, 22, 23, 24 };

	// Into the level until the player has control, then past the first shot cooldown (0.5 s).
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
		int count = 0;
		foreach (string line in printed.Split('\n'))
		{
			if (line.Trim() == "[sound] Sounds#" + sound)
			{
				count++;
			}
		}
		return count;
	}

	// The body of the first pooled object of that name that is out (its collider on), else null.
	static Rigidbody Flying(string name)
	{
		foreach (GameObject candidate in Engine.Objects)
		{
			if (candidate.name == name && candidate.GetComponent<Collider>().enabled)
			{
				return candidate.GetComponent<Rigidbody>();
			}
		}
		return null;
	}

	// How many pooled objects of that name are out.
	static int Out(string name)
	{
		int count = 0;
		foreach (GameObject candidate in Engine.Objects)
		{
			if (candidate.name == name && candidate.GetComponent<Collider>().enabled)
			{
				count++;
			}
		}
		return count;
	}

	// Puts the vehicle on the ground at x, as if it had driven there, and gives the camera a second to follow.
	static string Place(Driver driver, float x)
	{
		Get<Rigidbody>("Player").position = new Vector3(x, 1, 0);
		return driver.Run("wait 1");
	}

	// Runs frames until the collider is off, at most 10 s.
	static void WaitWhileOn(Driver driver, Collider collider)
	{
		for (int frame = 0; frame < 600 && collider.enabled; frame++)
		{
			driver.Run("wait 0.0167");
		}
	}

	// PressRight drives and spins the wheels and the vehicle rolls on; PressJump jumps (sound 1), the vehicle lands
	// back at its height, and in mid-air neither jumping nor driving acts; on the ground PressLeft pushes back; a rock stops it.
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
			string printed = driver.Run("tap PressJump", "wait 0.1", "tap ReleaseJump");
			Assert.Equal(1, Played(printed, 1));
			Assert.True(body.velocity.y > 10);
			printed = driver.Run("wait 0.5", "tap PressJump", "tap PressLeft", "wait 0.5", "tap ReleaseJump", "tap ReleaseLeft");
			Assert.Equal(0, Played(printed, 1));
			Assert.Equal(speed, body.velocity.x);
			driver.Run("wait 3");
			Assert.Equal(1f, body.position.y, 3);
			Assert.True(Get<PlayerControl>("Player").middleWheelTouchingGround);
			driver.Run("tap PressLeft", "wait 0.2", "tap ReleaseLeft");
			Assert.True(body.velocity.x < speed, "PressLeft pushes back on the ground");
			Place(driver, 112);
			driver.Run("tap PressRight", "wait 2");
			Assert.True(body.position.x < 118 && body.velocity.x < 1.5f, "the grenade rock at x 120 stops the vehicle");
		}
	}

	// PressFire takes one Shot1 and one Shot2 from their pools with sound 0; Shot1 flies into Rock2, bursts, breaks it and returns.
	[Fact]
	public void FireShootsFromThePoolsAndShotsBurst()
	{
		using (Driver driver = Play())
		{
			CacheControl cache = Cache;
			Place(driver, 135);
			string printed = driver.Run("tap PressFire", "wait 0.05");
			Assert.Equal(1, Played(printed, 0));
			Assert.Equal(3, cache.playerShot1Pool.Count);
			Assert.Equal(5, cache.playerShot2Pool.Count);
			Rigidbody shot = Flying("Shot1(Clone)");
			Assert.True(shot.velocity.x >= 40);
			Assert.True(Flying("Shot2(Clone)").velocity.y >= 30);
			printed = driver.Run("wait 0.3");
			Assert.Equal(1, Played(printed, 2));
			Assert.False(Get<Renderer>("Rock2").enabled);
			Assert.Equal(4, cache.playerShot1Pool.Count);
			Assert.Equal(24, cache.shotExplosionPool.Count);
			Assert.Equal(new Vector3(-500, -500, -500), shot.position);
			driver.Run("wait 1.2");
			Assert.Equal(25, cache.shotExplosionPool.Count);
		}
	}

	// Volleys at nothing go on: the missed shots leave the screen and return to their pools.
	[Fact]
	public void MissedShotsReturnOnceOffScreen()
	{
		using (Driver driver = Play())
		{
			Place(driver, 420);
			string printed = "";
			for (int volley = 0; volley < 8; volley++)
			{
				printed += driver.Run("tap PressFire", "wait 0.6", "tap ReleaseFire", "wait 0.05");
			}
			Assert.Equal(8, Played(printed, 0));
			driver.Run("wait 1");
			Assert.Equal(4, Cache.playerShot1Pool.Count);
			Assert.Equal(6, Cache.playerShot2Pool.Count);
		}
	}

	// The zone spawns a saucer after its initial delay; a player shot explodes it (random explosion sound, ring debris) and the count drops.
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
			int explosions = 0;
			foreach (int sound in ExplosionSounds)
			{
				explosions += Played(printed, sound);
			}
			Assert.Equal(1, explosions);
			Assert.Equal(0, zone.enemy1Count);
			Assert.Equal(10, cache.enemy1Pool.Count);
			bool debris = false;
			foreach (GameObject candidate in Engine.Objects)
			{
				if (candidate.name == "Enemy1Explosion(Clone)(Clone)" && candidate.transform.Find("Piece1").GetComponent<Renderer>().enabled)
				{
					debris = true;
				}
			}
			Assert.True(debris);
		}
	}

	// 60 s of saucers firing at a vehicle left alone: their shots fall, land and return to their pools, with no script error.
	[Fact]
	public void EnemyShotsLandAndReturnToTheirPools()
	{
		using (Driver driver = Play())
		{
			driver.Run("wait 60");
			Assert.Equal(21, Cache.enemy1ShotPool.Count + Out("Enemy1Shot(Clone)"));
			Assert.Equal(11, Cache.enemy2ShotPool.Count + Out("Enemy2Shot(Clone)"));
		}
	}

	// A turret stays quiet until the camera nears it, then drops a shell (19) every 4 s that lands, rolls and
	// clangs when shot (10); once destroyed it drops no more while the other turret goes on.
	[Fact]
	public void TurretsFireOnScreenUntilDestroyed()
	{
		using (Driver driver = Play())
		{
			Assert.Equal(0, Played(driver.Run("wait 4"), 19));
			// Just past Rock4 (x 190), the first turret (x 200) comes into view.
			Assert.Equal(1, Played(Place(driver, 194), 19));
			driver.Run("wait 0.5");
			Rigidbody shell = Flying("Enemy4Shot(Clone)");
			Assert.Equal(-5f, shell.velocity.x);
			Assert.Equal(0.5f, shell.position.y, 2);
			Assert.Equal(1, Played(driver.Run("tap PressFire", "wait 0.05", "touch Shot1(Clone) Enemy4Shot(Clone)", "wait 0.05"), 10));
			// Back behind Rock4, which stops the rolling shells.
			Place(driver, 163);
			driver.Run("tap ReleaseFire", "wait 0.05", "tap PressFire", "wait 0.05", "touch Shot1(Clone) Enemy4", "wait 0.05");
			Assert.False(Get<Renderer>("Enemy4").enabled);
			string printed = Place(driver, 200) + driver.Run("wait 8");
			Assert.Equal(15, Cache.enemy4ShotPool.Count);
			Assert.True(Played(printed, 19) >= 2, "Enemy5 goes on firing");
		}
	}

	// The missile launches (21) once the camera nears it and homes on the vehicle; the beam cycles; blocks and
	// the platform move; the falling block drops under a wheel; rocks break (2); the grenade rock frees its
	// grenade; the limit collider parks what enters it.
	[Fact]
	public void GroundHazardsReact()
	{
		using (Driver driver = Play())
		{
			string printed = driver.Run("tap PressFire", "wait 0.05", "touch Shot2(Clone) Rock2", "wait 0.05");
			Assert.Equal(1, Played(printed, 2));
			Assert.False(Get<Renderer>("Rock2").enabled);
			driver.Run("tap ReleaseFire", "wait 0.5", "tap PressFire", "wait 0.05", "touch Shot1(Clone) GrenadeRock", "wait 0.5");
			Rigidbody grenade = Get<Rigidbody>("Grenade");
			Assert.True(grenade.GetComponent<Renderer>().enabled && grenade.velocity.x < 0, "the grenade rolls out");
			driver.Run("touch Grenade1 LimitCollider", "wait 0.05");
			Rigidbody parked = Get<Rigidbody>("Grenade1");
			Assert.Equal(new Vector3(-500, -500, -500), parked.position);
			Assert.False(parked.GetComponent<Collider>().enabled || parked.GetComponent<Renderer>().enabled);
			Assert.Equal(0, Played(driver.Output, 21));
			Transform missile = GameObject.Find("Enemy6").transform;
			printed = Place(driver, 232) + driver.Run("wait 0.5");
			Assert.Equal(1, Played(printed, 21));
			Assert.True(missile.position.x < 249, "the missile homes");
			Transform[] movers = { GameObject.Find("BlockMove").transform, GameObject.Find("BlockMoveHor").transform, GameObject.Find("BlockFall").transform };
			Vector3[] start = { movers[0].position, movers[1].position, movers[2].position };
			Collider beam = GameObject.Find("Enemy8").transform.Find("Particles").GetComponent<Collider>();
			Place(driver, 288);
			List<bool> beamStates = new List<bool>();
			for (int step = 0; step < 20; step++)
			{
				driver.Run("wait 0.25");
				beamStates.Add(beam.enabled);
			}
			Assert.Contains(true, beamStates);
			Assert.Contains(false, beamStates);
			for (int index = 0; index < movers.Length; index++)
			{
				Assert.NotEqual(start[index], movers[index].position);
			}
			Assert.True(movers[2].position.y < start[2].y, "the falling block drops");
			Transform platform = GameObject.Find("PlatformGroundMove").transform;
			Vector3 platformStart = platform.position;
			Place(driver, 302);
			Assert.NotEqual(platformStart, platform.position);
			// A block moving both ways at a depth moves in its own plane.
			GameObject diagonal = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("BlockMove"));
			diagonal.transform.position = new Vector3(340, 3, 4);
			diagonal.GetComponent<BlockMove>().moveDistanceHor = 2;
			driver.Run("wait 1");
			Assert.NotEqual(340, diagonal.transform.position.x);
			Assert.Equal(4, diagonal.transform.position.z, 3);
		}
	}

	// The vehicle rolling out of the drop ship in MARS-1 runs into the pickups at x 30, 50 and 70: each grants its
	// power with sound 17 (turbo, triple shots, shield), flies to the camera and disappears.
	[Fact]
	public void PickupsGrantTheirPowers()
	{
		using (Driver driver = Play("MARS-1"))
		{
			Assert.Equal(1, Played(driver.Output, 17));
			Assert.True(Get<PlayerControl>("Player").turboActive);
			GameObject shotPower = GameObject.Find("ShotPower");
			Transform mesh = shotPower.transform.Find("Mesh");
			Transform camera = GameObject.Find("CameraHolder").transform;
			WaitWhileOn(driver, shotPower.GetComponent<Collider>());
			driver.Run("wait 0.95");
			Assert.InRange(mesh.position.x - camera.position.x, -0.5f, 0.5f);
			driver.Run("wait 0.1");
			Assert.False(shotPower.activeSelf);
			WaitWhileOn(driver, GameObject.Find("ShieldPower").GetComponent<Collider>());
			Assert.Equal(3, Played(driver.Output, 17));
			Assert.NotNull(GameObject.Find("PlayerShield"));
			driver.Run("tap PressFire", "wait 0.05");
			Assert.Equal(2, Cache.playerShot1Pool.Count);
			Assert.Equal(3, Cache.playerShot2Pool.Count);
		}
	}

	// In MARS-1, whose intro zooms the camera in, the camera leads the driving player; a CameraTrigger zone eases it
	// to the zone's static offset, and the zone's end makes it follow again. A zone's end, or a second zone, entered
	// while the last zone still eases takes over: the last zone's height and tilt do not win in the end.
	[Fact]
	public void CameraFollowsAndSwitchesInTriggerZones()
	{
		using (Driver driver = Play("MARS-1"))
		{
			Transform camera = GameObject.Find("CameraHolder").transform;
			Transform tilt = GameObject.Find("CameraTilt").transform;
			Transform player = GameObject.Find("Player").transform;
			driver.Run("tap PressRight", "wait 2");
			Assert.True(camera.position.x > player.position.x + 3, "the camera leads");
			// Back the way it came, where nothing stands in the way.
			driver.Run("tap ReleaseRight", "tap PressLeft", "touch WheelMiddleCollision CameraTrigger", "wait 3");
			Assert.True(Get<CameraFollow>("CameraHolder").cameraStatic);
			Assert.Equal(player.position.x + 6, camera.position.x, 1);
			Assert.Equal(player.position.y + 3, camera.position.y, 1);
			driver.Run("touch WheelMiddleCollision CameraTriggerFollow", "wait 3");
			Assert.False(Get<CameraFollow>("CameraHolder").cameraStatic);
			Assert.Equal(player.position.x - 8, camera.position.x, 1);
			Assert.Equal(player.position.y + 5.5f, camera.position.y, 1);
			CameraTrigger lowZone = ((GameObject)UnityEngine.Object.Instantiate(GameObject.Find("CameraTrigger"))).GetComponent<CameraTrigger>();
			lowZone.yOffset = -2;
			lowZone.xRotation = 30;
			driver.Run("tap ReleaseLeft", "part WheelMiddleCollision CameraTrigger", "part WheelMiddleCollision CameraTriggerFollow");
			driver.Run("touch WheelMiddleCollision CameraTrigger", "wait 0.2", "touch WheelMiddleCollision CameraTriggerFollow", "wait 3");
			Assert.Equal(player.position.y + 5.5f, camera.position.y, 1);
			Assert.Equal(12, tilt.localEulerAngles.x, 1);
			driver.Run("part WheelMiddleCollision CameraTrigger", "part WheelMiddleCollision CameraTriggerFollow");
			driver.Run("touch WheelMiddleCollision CameraTrigger(Clone)", "wait 0.2", "touch WheelMiddleCollision CameraTrigger", "wait 3");
			Assert.Equal(player.position.y + 3, camera.position.y, 1);
			Assert.Equal(15, tilt.localEulerAngles.x, 1);
		}
	}

	// Sky and teleporter turn, the decal sits on the ground, sorting orders, shadow/extra collider/shield follow,
	// debris that lands is cleared, materials flash.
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
			List<GameObject> debris = new List<GameObject>();
			foreach (GameObject candidate in Engine.Objects)
			{
				if (candidate.tag == "Explosions" && candidate.activeInHierarchy && candidate.GetComponent<Collider>().enabled)
				{
					debris.Add(candidate);
				}
			}
			Assert.NotEmpty(debris);
			driver.Run("wait 1.5");
			foreach (GameObject piece in debris)
			{
				Assert.False(piece.activeSelf);
			}
		}
	}

	// DrawCollider draws in red, reCalcCubeTexture re-tiles the cube's uvs after a scale change, the FPS label stays hidden.
	[Fact]
	public void EditorToolsAndHiddenFpsCounter()
	{
		using (Driver driver = Play())
		{
			GameObject drawn = GameObject.Find("DrawCollider");
			typeof(DrawCollider).GetMethod("OnDrawGizmos", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(drawn.GetComponent<DrawCollider>(), null);
			Assert.Equal(Color.red, Gizmos.color);
			GameObject cube = GameObject.Find("ReCalcCubeTexture");
			cube.transform.localScale = new Vector3(6, 1, 3);
			driver.Run("tap reCalcCubeTexture");
			Vector2[] uvs = cube.GetComponent<MeshFilter>().mesh.uv;
			Assert.Equal(new Vector2(6, 1), uvs[3]);
			Assert.Equal(new Vector2(3, 1), uvs[17]);
			Assert.Equal(TextureWrapMode.Repeat, cube.GetComponent<Renderer>().sharedMaterial.mainTexture.wrapMode);
			GameObject fps = null;
			foreach (GameObject candidate in Engine.Objects)
			{
				if (candidate.name == "FPSText")
				{
					fps = candidate;
				}
			}
			Assert.False(fps.activeSelf);
			Assert.Equal("", fps.GetComponent<UILabel>().text);
		}
	}

	// Jump: held through a jump and its landing it does not jump again until released; fire: one volley per
	// press, none within 0.5 s of the last.
	[Fact]
	public void JumpAndFireLatchesAndCooldowns()
	{
		using (Driver driver = Play())
		{
			Assert.Equal(1, Played(driver.Run("tap PressJump", "wait 4"), 1));
			Assert.Equal(1, Played(driver.Run("tap ReleaseJump", "wait 0.05", "tap PressJump", "wait 0.1", "tap ReleaseJump"), 1));
			string printed = driver.Run("tap PressFire", "wait 1", "tap ReleaseFire", "wait 0.05", "tap PressFire", "wait 0.1", "tap ReleaseFire", "wait 0.05", "tap PressFire", "wait 0.05");
			Assert.Equal(2, Played(printed, 0));
			Assert.Equal(1, Played(driver.Run("wait 0.4"), 0));
		}
	}

	// Driving stops adding speed at 14, and at 26 once the vehicle has run into the TurboPower at x 30.
	[Fact]
	public void SpeedIsCappedAndTurboRaisesTheCap()
	{
		using (Driver driver = Play())
		{
			Rigidbody body = Get<Rigidbody>("Player");
			driver.Run("tap PressRight", "wait 1.5");
			float speed = body.velocity.magnitude;
			Assert.InRange(speed, 14f, 15.2f);
			driver.Run("wait 0.3");
			Assert.Equal(speed, body.velocity.magnitude);
			Assert.Equal(1, Played(driver.Run("wait 1"), 17));
			Assert.InRange(body.velocity.magnitude, 26f, 27.2f);
		}
	}

	// A shot recycled again is not pushed twice.
	[Fact]
	public void PoolsTakeEachObjectBackOnce()
	{
		using (Driver driver = Play())
		{
			CacheControl cache = Cache;
			driver.Run("tap PressFire", "wait 0.05", "touch Shot1(Clone) Rock1", "wait 0.05", "tap Recycle", "tap Recycle");
			Assert.Equal(4, new HashSet<GameObject>(cache.playerShot1Pool).Count);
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
			List<Transform> ring = new List<Transform>();
			foreach (GameObject candidate in Engine.Objects)
			{
				if (candidate.name == "Rock4Explosion(Clone)(Clone)")
				{
					ring.Add(candidate.transform.Find("Piece1"));
				}
			}
			Assert.Equal(6, ring.Count);
			List<int> slots = new List<int>();
			for (int load = 0; load < 4; load++)
			{
				foreach (string target in new[] { "Rock4", "GrenadeRock" })
				{
					driver.Run("tap PressFire", "wait 0.05", "touch Shot1(Clone) " + target, "tap ReleaseFire", "wait 0.2");
					// The burst's debris is out; the debris of earlier bursts has landed and been cleared.
					List<int> used = new List<int>();
					for (int slot = 0; slot < ring.Count; slot++)
					{
						if (ring[slot].gameObject.activeInHierarchy && ring[slot].GetComponent<Collider>().enabled)
						{
							used.Add(slot);
						}
					}
					Assert.Single(used);
					slots.Add(used[0]);
					driver.Run("wait 1.5");
				}
				// Restart: the ring is kept with the CacheHolder.
				driver.Run("tap ExitPressed", "wait 0.6", "tap GameMenuRestartTap", "wait 0.5");
				driver.WaitForControl();
				driver.Run("wait 0.6");
			}
			Assert.Equal(6, new HashSet<int>(slots.GetRange(0, 6)).Count);
			Assert.Equal(slots.GetRange(0, 2), slots.GetRange(6, 2));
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
			// Off the Terrain layer the ground still holds what lands on it, but the saucer's ray finds none: no shot leaves the pool.
			GameObject ground = GameObject.Find("Ground");
			ground.layer = 0;
			int shots = cache.enemy1ShotPool.Count;
			for (int frame = 0; frame < 150; frame++)
			{
				driver.Run("wait 0.0167");
				Assert.True(cache.enemy1ShotPool.Count >= shots);
				shots = cache.enemy1ShotPool.Count;
			}
			ground.layer = 8;
			driver.Run("wait 1.3");
			Assert.True(cache.enemy1ShotPool.Count < shots);
		}
	}

	// A beaming Enemy7 destroys the vehicle standing under it (12), shield or not: the beam reaches the ground.
	[Fact]
	public void SaucerBeamDestroysTheShieldedVehicle()
	{
		using (Driver driver = Play())
		{
			driver.Run("tap ShieldPowerActivate");
			float playerX = Get<Rigidbody>("Player").position.x;
			for (int step = 0; step < 300 && Driver.Game.gameState != 4; step++)
			{
				driver.Run("wait 0.1");
			}
			Assert.Equal(4, Driver.Game.gameState);
			Assert.Equal(1, Played(driver.Output, 12));
			Assert.Contains("[analytics] MARS-4 Destroyed", driver.Output);
			bool beamOver = false;
			foreach (GameObject candidate in Engine.Objects)
			{
				Enemy7Control saucer = candidate.GetComponent<Enemy7Control>();
				if (saucer != null && saucer.state == 4 && Mathf.Abs(candidate.transform.position.x - playerX) < 2)
				{
					beamOver = true;
				}
			}
			Assert.True(beamOver, "a beam was on over the vehicle");
		}
	}

	// The pieces of a saucer that explodes over the standing, shielded vehicle fall past the shield and the roof, so the
	// next Shot2 still rises.
	[Fact]
	public void DebrisFallsPastTheVehicleAndItsShield()
	{
		using (Driver driver = Play())
		{
			driver.Run("tap ShieldPowerActivate");
			Cache.SpawnEnemy7Explosion(GameObject.Find("Shot2Offset").transform.position + new Vector3(0, 10, 0));
			driver.Run("wait 2", "tap PressFire", "wait 0.02", "tap ReleaseFire");
			Rigidbody shot = Flying("Shot2(Clone)");
			float highest = shot.position.y;
			for (int frame = 0; frame < 30 && shot.collider.enabled; frame++)
			{
				driver.Run("wait 0.0167");
				highest = Math.Max(highest, shot.position.y);
			}
			Assert.True(highest > 10, "Shot2 rises past the shield");
		}
	}

	// Saucers come in pattern order (1, 2, 3, 7) with a pause after each pass and stop at each type's cap; a meteor
	// every 3 s, which bursts on the ground (25). God mode keeps the standing vehicle from the beams.
	[Fact]
	public void SpawnFollowsPatternOrderAndCaps()
	{
		using (Driver driver = Play())
		{
			Get<PlayerControl>("Player").godMode = true;
			UFOSpawnControl zone = Get<UFOSpawnControl>("UFOSpawn");
			List<int> order = new List<int>();
			List<int> steps = new List<int>();
			int[] counts = new int[4];
			int meteors = zone.meteorCount;
			int meteorSpawns = 0;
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
				if (zone.meteorCount > meteors)
				{
					meteorSpawns += zone.meteorCount - meteors;
				}
				meteors = zone.meteorCount;
			}
			Assert.Equal(new[] { 0, 1, 2, 3, 0, 1, 2, 3 }, order);
			Assert.InRange(steps[2] - steps[1], 9, 11);
			Assert.InRange(steps[4] - steps[3], 29, 31);
			Assert.Equal(new[] { 2, 2, 2, 2 }, counts);
			Assert.Equal(4, meteorSpawns);
			Assert.True(Played(driver.Output, 25) >= 1, "a meteor bursts on the ground");
			// Both Enemy2 saucers explode (as a shot would do): the next passes refill Enemy2 only, as Enemy1 is at its cap.
			driver.Run("tap Enemy2Explode", "wait 5");
			Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { zone.enemy1Count, zone.enemy2Count, zone.enemy3Count, zone.enemy7Count });
			// Past the last zone's upper bound the vehicle stays in the last zone, with no script error.
			Place(driver, 10000);
		}
	}
}

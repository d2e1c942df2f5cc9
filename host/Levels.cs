using System;
using UnityEngine;

/// <summary>
/// The one builder of all 72 game levels ("MARS-1" ... "PLUTO-9"). Levels 1-3 of a planet start from a
/// landing drop ship and end at an exit teleport, 4-6 run from teleport to teleport, and 7-9 start from a
/// teleport and end at a drop ship in a station. Even levels are at night (StarDome). The course runs along
/// x on flat ground whose top is at y 0: the vehicle starts at x 0, the exit is at x 400, and one of each
/// hazard, pickup, prop and trigger the level scripts serve stands in between.
/// </summary>
static class Levels
{
	const int TerrainLayer = 8;
	const float ExitX = 400;

	public static void BuildLevel(string levelName)
	{
		int number = levelName[levelName.Length - 1] - '0';

		LevelControl level = Place("LevelHolder", null, Vector3.zero, typeof(LevelControl)).GetComponent<LevelControl>();
		level.fuel = 120;
		level.aceTime = 60;
		level.randomSeed = number;
		level.levelTip = "Jump over the rocks and shoot the saucers before they shoot you.";
		if (number % 2 == 0)
		{
			Place("StarDome", null, new Vector3(200, 0, 400), typeof(MeshRenderer));
		}

		GameObject ground = Place("Ground", null, new Vector3(200, -5, 0), typeof(MeshRenderer));
		Box(ground, new Vector3(1400, 10, 40), false);
		Ground(ground, "Terrain");

		// The three intros: the start position is 18.48 right of a drop ship and 14.15 right, 2.44 above
		// a teleport entry, so both put the vehicle at (0, 1).
		if (number <= 3)
		{
			DropShip(new Vector3(-18.48f, 1, 0));
			TeleportExit();
		}
		else if (number <= 6)
		{
			Place("TeleportEnter", null, new Vector3(-14.15f, -1.44f, 0), typeof(MeshRenderer));
			TeleportExit();
		}
		else
		{
			Place("TeleportEnter", null, new Vector3(-14.15f, -1.44f, 0), typeof(MeshRenderer));
			DropShip(new Vector3(ExitX, 1, 0));
			Box(Tagged(Place("DropshipTrigger", null, new Vector3(ExitX - 20, 2, 0)), "DropshipTrigger"), new Vector3(2, 10, 10), true);
		}

		Vehicle();
		SpawnZone();
		Hazards();
		Props();
	}

	// The vehicle rig: a root holding "Player" (body, gun offsets, visual wheels, ground sensors and
	// physical wheels) and the extra body collider, plus the shield, shadow and teleport beam. The wheels
	// are under the Player's rigidbody, so they hold it up; the rig and the shield are on the Player layer,
	// whose colliders meet neither each other nor the player's shots.
	static void Vehicle()
	{
		GameObject vehicle = Place("Vehicle", null, new Vector3(0, 1, 0));
		GameObject player = Tagged(Build.Node("Player", vehicle, typeof(PlayerControl), typeof(Rigidbody), typeof(MeshRenderer)), "Player");
		Box(player, new Vector3(3, 1, 1.5f), false);
		Build.Node("Shot1Offset", player).transform.localPosition = new Vector3(1.8f, 0.6f, 0);
		Build.Node("Shot2Offset", player).transform.localPosition = new Vector3(0.2f, 1.2f, 0);
		for (int wheel = -1; wheel <= 1; wheel++)
		{
			Vector3 wheelPosition = new Vector3(wheel * 1.2f, -0.5f, 0);
			Build.Node("WheelReverseRotate", player, typeof(WheelReverseRotate), typeof(MeshRenderer)).transform.localPosition = wheelPosition;
			GameObject physicalWheel = Tagged(Build.Node("Wheel", player, typeof(WheelControl), typeof(Rigidbody)), "Wheel");
			physicalWheel.transform.localPosition = wheelPosition;
			Sphere(physicalWheel, 0.5f, false);
		}
		Collider[] sensors = new Collider[]
		{
			Sensor(player, typeof(WheelFrontCollision), new Vector3(1.2f, -0.5f, 0)),
			Sensor(player, typeof(WheelMiddleCollision), new Vector3(0, -0.5f, 0)),
			Sensor(player, typeof(WheelRearCollision), new Vector3(-1.2f, -0.5f, 0)),
			Sensor(player, typeof(WheelJumpCollision), new Vector3(0, -0.9f, 0))
		};
		sensors[1].gameObject.tag = "MiddleWheel";
		GameObject extra = Build.Node("PlayerColliderExtra", vehicle, typeof(PlayerColliderExtra), typeof(Rigidbody));
		Kinematic(extra);
		// Within the body's box: a shot or meteor that reaches it reaches the body too.
		Box(extra, new Vector3(2.8f, 0.8f, 1.4f), false);

		GameObject shield = Tagged(Place("PlayerShield", null, new Vector3(0, 6, 0), typeof(PlayerShield), typeof(Rigidbody), typeof(MeshRenderer)), "Shield");
		Kinematic(shield);
		Sphere(shield, 2.5f, false);
		Place("PlayerShadow", null, new Vector3(0, 11, 0), typeof(PlayerShadow), typeof(MeshRenderer));
		Place("PlayerTeleport", null, new Vector3(0, 1, 0), typeof(PlayerTeleportControl), typeof(MeshRenderer));
		foreach (GameObject part in new GameObject[] { vehicle, shield })
		{
			foreach (Collider collider in part.GetComponentsInChildren<Collider>(true))
			{
				collider.gameObject.layer = Host.PlayerLayer;
			}
		}
	}

	// A ground sensor: a small trigger sphere at a wheel, named after its script.
	static Collider Sensor(GameObject player, Type script, Vector3 localPosition)
	{
		GameObject sensor = Build.Node(script.Name, player, script);
		sensor.transform.localPosition = localPosition;
		return Sphere(sensor, 0.6f, true);
	}

	// The landing or station drop ship with its doors, gear, door collider and landing shadow.
	static void DropShip(Vector3 position)
	{
		GameObject ship = Place("DropShip", null, position, typeof(DropShipControl), typeof(Rigidbody), typeof(MeshRenderer));
		Kinematic(ship);
		Build.Node("DropShipDoor", ship, typeof(MeshRenderer)).transform.localPosition = new Vector3(3, 0, 0);
		Build.Node("DropShipDoor2", ship, typeof(MeshRenderer)).transform.localPosition = new Vector3(-3, 0, 0);
		Build.Node("LandingGear", ship, typeof(MeshRenderer)).transform.localPosition = new Vector3(0, -1, 0);
		GameObject door = Build.Node("DoorCollider", ship);
		door.transform.localPosition = new Vector3(3, 0, 0);
		Box(door, new Vector3(0.5f, 3, 3), false);
		GameObject shadow = Build.Node("LandingShadow", ship, typeof(MeshRenderer));
		shadow.transform.localPosition = new Vector3(0, -0.95f, 0);
		Box(shadow, new Vector3(8, 0.1f, 4), false);
	}

	// The exit teleport: its own trigger, tagged Teleport, ends the level.
	static void TeleportExit()
	{
		GameObject exit = Tagged(Place("TeleportExit", null, new Vector3(ExitX, 1, 0), typeof(MeshRenderer)), "Teleport");
		Box(exit, new Vector3(2, 6, 6), true);
	}

	// One spawn zone from before the start to the end, whose pattern uses all four saucer types and
	// which also drops meteors.
	static void SpawnZone()
	{
		SpawnTriggerControl zone = Tagged(Place("SpawnTrigger", null, new Vector3(-100, 0, 0), typeof(SpawnTriggerControl)), "SpawnTrigger").GetComponent<SpawnTriggerControl>();
		zone._EnemyMaxTotal = 8;
		zone._Enemy1Max = 2;
		zone._Enemy2Max = 2;
		zone._Enemy3Max = 2;
		zone._Enemy7Max = 2;
		zone._SpawnPattern = new int[] { 0, 1, 2, 3 };
		zone._MeteorMax = 3;
		zone._SpawnTime = 1;
		zone._DelayAfterPattern = 2;
		zone._InitialDelay = 0.5f;
		zone._ApproachOffset = 6;
	}

	// Rocks, grenades, turrets, the missile, the beam turret, spikes, the limit collider and the
	// pickups, spread along the course. The first 120 units hold only the pickups: a vehicle rolling out
	// of the drop ship, or driving off at the start, runs free for a few seconds before the first rock.
	static void Hazards()
	{
		Rock("Rock1", typeof(Rock1Control), 130);
		Rock("Rock2", typeof(Rock2Control), 150);
		Rock("Rock3", typeof(Rock3Control), 170);
		Rock("Rock4", typeof(Rock4Control), 190);
		GameObject grenadeRocks = Place("GrenadeRockGroup", null, new Vector3(120, 0, 0));
		Box(Build.Node("GrenadeRock", grenadeRocks, typeof(GrenadeRockControl), typeof(MeshRenderer)), new Vector3(2, 2, 2), false).transform.localPosition = new Vector3(0, 1, 0);
		Grenade("Grenade", grenadeRocks, new Vector3(124, 0.5f, 0), typeof(GrenadeRock2));
		Grenade("Grenade1", null, new Vector3(140, 0.5f, 0), typeof(Grenade1Collision));
		Grenade("Grenade3", null, new Vector3(160, 0.5f, 0), typeof(Grenade3Control));
		Grenade("Grenade4", null, new Vector3(180, 3, 0), typeof(Grenade4Control));

		Turret("Enemy4", typeof(Enemy4Control), 200);
		Turret("Enemy5", typeof(Enemy5Control), 220);

		GameObject missile = Tagged(Place("Enemy6", null, new Vector3(250, -3, 10), typeof(Enemy6Control), typeof(Rigidbody), typeof(MeshRenderer)), "Destructive");
		Kinematic(missile);
		Box(missile, new Vector3(1, 3, 1), true);

		GameObject beamTurret = Tagged(Place("Enemy8", null, new Vector3(270, 5, 0), typeof(Enemy8Control), typeof(Rigidbody), typeof(MeshRenderer)), "GroundEnemy");
		Kinematic(beamTurret);
		Enemy8Control beamControl = beamTurret.GetComponent<Enemy8Control>();
		beamControl.moveDistance = 1;
		beamControl.moveTime = 1;
		beamControl.beamTimeOn = 2;
		beamControl.beamTimeOff = 2;
		beamControl.beamDelay = 1;
		GameObject beam = Tagged(Build.Node("Particles", beamTurret, typeof(ParticleSystem)), "Destructive");
		beam.transform.localPosition = new Vector3(0, -2.5f, 0);
		Box(beam, new Vector3(1, 5, 1), true);
		Box(Tagged(Build.Node("Collider", beamTurret), "GroundEnemy"), new Vector3(2, 2, 2), false);

		Box(Tagged(Place("Spikes", null, new Vector3(340, 0.25f, 0), typeof(MeshRenderer)), "Destructive"), new Vector3(2, 0.5f, 2), false);
		Box(Place("LimitCollider", null, new Vector3(200, -40, 0), typeof(LimitColliderControl)), new Vector3(1400, 4, 40), true);

		Pickup("TurboPower", 30);
		Pickup("ShotPower", 50);
		Pickup("ShieldPower", 70);
	}

	static void Rock(string name, Type script, float x)
	{
		Box(Place(name, null, new Vector3(x, 1, 0), script, typeof(MeshRenderer)), new Vector3(2, 2, 2), false);
	}

	// A grenade: a body that rolls or floats, tagged Destructive so that touching it destroys the vehicle.
	static void Grenade(string name, GameObject parent, Vector3 position, Type script)
	{
		GameObject grenade = Tagged(Place(name, parent, position, script, typeof(Rigidbody), typeof(MeshRenderer)), "Destructive");
		Kinematic(grenade);
		Sphere(grenade, 0.5f, false);
	}

	// A hovering turret under its base, which also holds the turret's ground shadow decal.
	static void Turret(string name, Type script, float x)
	{
		GameObject turretBase = Place(name + "Base", null, new Vector3(x, 0, 0));
		GameObject turret = Tagged(Place(name, turretBase, new Vector3(x, 6, 0), script, typeof(Rigidbody), typeof(MeshRenderer)), "GroundEnemy");
		Kinematic(turret);
		Box(turret, new Vector3(2, 1.5f, 2), false);
		if (name == "Enemy4")
		{
			Build.Node("ShadowDecal", turretBase, typeof(ShadowDecal), typeof(MeshRenderer)).GetComponent<ShadowDecal>().groundMask = 1 << TerrainLayer;
		}
	}

	// A pickup named after its tag: a trigger with a spinning "Mesh" child.
	static void Pickup(string tag, float x)
	{
		GameObject pickup = Tagged(Place(tag, null, new Vector3(x, 1.5f, 0), typeof(Turbo), typeof(MeshRenderer)), tag);
		Sphere(pickup, 1, true);
		Build.Node("Mesh", pickup, typeof(MeshRenderer));
	}

	// Moving and falling blocks, the moving platform, teleporter rings, bubbles, sky, sun, sorting and
	// editor-tool objects, the debris catcher, and a camera zone with its end. The moving blocks hang high
	// enough for the vehicle to pass below them.
	static void Props()
	{
		GameObject blockFall = Place("BlockFall", null, new Vector3(290, -0.5f, 0), typeof(BlockFall), typeof(Rigidbody), typeof(MeshRenderer));
		Ground(blockFall, "Terrain");
		GameObject blockMove = Place("BlockMove", null, new Vector3(300, 3, 0), typeof(BlockMove), typeof(Rigidbody), typeof(MeshRenderer));
		Ground(blockMove, "Terrain");
		BlockMove blockMoveControl = blockMove.GetComponent<BlockMove>();
		blockMoveControl.blockMove = true;
		blockMoveControl.moveDistance = 3;
		blockMoveControl.moveTime = 2;
		GameObject blockMoveHor = Place("BlockMoveHor", null, new Vector3(310, 3, 0), typeof(BlockMoveHor), typeof(Rigidbody), typeof(MeshRenderer));
		Ground(blockMoveHor, "Terrain");
		BlockMoveHor blockMoveHorControl = blockMoveHor.GetComponent<BlockMoveHor>();
		blockMoveHorControl.blockMove = true;
		blockMoveHorControl.moveDistance = 4;
		blockMoveHorControl.moveTime = 2;
		GameObject platform = Place("PlatformGroundMove", null, new Vector3(320, 0, 0), typeof(PlatformGroundMove), typeof(Rigidbody), typeof(MeshRenderer));
		Ground(platform, "Platform");
		PlatformGroundMove platformControl = platform.GetComponent<PlatformGroundMove>();
		platformControl.blockMove = true;
		platformControl.moveDistance = 2;
		platformControl.moveTime = 1.5f;
		foreach (GameObject block in new GameObject[] { blockFall, blockMove, blockMoveHor, platform })
		{
			Kinematic(block);
			Box(block, new Vector3(4, 1, 4), false);
		}

		Kinematic(Place("TeleporterRotate", null, new Vector3(-14.15f, 3, 0), typeof(TeleporterRotate), typeof(Rigidbody), typeof(MeshRenderer)));
		Kinematic(Place("TeleporterRotate2", null, new Vector3(ExitX + 4, 3, 0), typeof(TeleporterRotate2), typeof(Rigidbody), typeof(MeshRenderer)));
		GameObject bubbles = Place("Bubbles", null, new Vector3(230, 0.5f, 0), typeof(Bubbles), typeof(MeshRenderer));
		Build.Node("Bubbles", bubbles, typeof(ParticleSystem));
		Place("SkyMove", null, new Vector3(200, 0, 300), typeof(SkyMove)).GetComponent<SkyMove>().rotateTime = 240;
		Place("SunParticles", null, new Vector3(200, 60, 300), typeof(SunParticles), typeof(ParticleSystem));
		Place("ShadowSpriteSort", null, new Vector3(0, 0.05f, 0), typeof(ShadowSpriteSort), typeof(MeshRenderer));
		Box(Place("DrawCollider", null, new Vector3(360, 1, 0), typeof(DrawCollider)), new Vector3(2, 2, 2), false);
		// A stock cube (mesh with its 24 uvs, textured material) that the tool re-tiles to its scale.
		GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		cube.name = "ReCalcCubeTexture";
		cube.AddComponent<ReCalcCubeTexture>();
		cube.transform.position = new Vector3(370, 0.5f, 0);
		cube.transform.localScale = new Vector3(4, 1, 2);
		// The ground's top layer: explosion debris that lands on the ground touches it and is cleared away.
		// It reaches down past the missile's silo, so the missile rising out of it does not enter it anew.
		Box(Place("DisableColliding", null, new Vector3(200, -2.5f, 0), typeof(DisableColliding)), new Vector3(1400, 5, 40), false);

		CameraTrigger zone = Tagged(Place("CameraTrigger", null, new Vector3(150, 5, 0), typeof(CameraTrigger)), "CameraTrigger").GetComponent<CameraTrigger>();
		Box(zone.gameObject, new Vector3(4, 20, 10), true);
		zone.followPlayer = false;
		zone.xOffset = 6;
		zone.yOffset = 3;
		zone.xRotation = 15;
		// The zone's end: the camera follows the player again.
		CameraTrigger back = Tagged(Place("CameraTriggerFollow", null, new Vector3(170, 5, 0), typeof(CameraTrigger)), "CameraTrigger").GetComponent<CameraTrigger>();
		Box(back.gameObject, new Vector3(4, 20, 10), true);
		back.followPlayer = true;
	}

	// A new object at a world position.
	static GameObject Place(string name, GameObject parent, Vector3 position, params Type[] components)
	{
		GameObject node = Build.Node(name, parent, components);
		node.transform.position = position;
		return node;
	}

	static GameObject Tagged(GameObject node, string tag)
	{
		node.tag = tag;
		return node;
	}

	// Ground that rays with groundMask find: the Terrain layer, with the given tag.
	static void Ground(GameObject node, string tag)
	{
		node.tag = tag;
		node.layer = TerrainLayer;
	}

	static void Kinematic(GameObject node)
	{
		node.GetComponent<Rigidbody>().isKinematic = true;
	}

	static BoxCollider Box(GameObject node, Vector3 size, bool trigger)
	{
		BoxCollider box = node.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static SphereCollider Sphere(GameObject node, float radius, bool trigger)
	{
		SphereCollider sphere = node.AddComponent<SphereCollider>();
		sphere.radius = radius;
		sphere.isTrigger = trigger;
		return sphere;
	}
}

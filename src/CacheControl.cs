/*
 * Builds object pools at scene start for enemy ships, meteors, enemy and player shots and shot
 * explosions, plus rings of prebuilt multi-piece physics explosions, then hands those objects out
 * on request and can put every one of them back to rest. Awake loads each prefab from Resources
 * and instantiates it. It puts each copy into its idle state and parents it under one of three
 * scene holders, and for the simple pools pushes it onto a Stack. The Spawn methods pop an object
 * and call its Init method. Explosions go instead through CreateExplosionArray and
 * CreateExplosionApp, which record every usable piece transform and Rigidbody of each copy so
 * ResetExplosion can scatter them around a hit point. Awake must run before any Spawn or
 * ResetCache call, because every pool, table and holder reference is created there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The component renames its own GameObject to CacheHolder. Its fields fall into two groups. Simple
/// stack pools each have a size. Each explosion kind has a hidden master, its copies, [copy, piece]
/// tables of transforms and rigidbodies, a ring index and one ExplosionControl per copy. The fields
/// tmpGameObject, tmpPieces, tmpRigids and z are scratch values shared by several methods, so none
/// of them keeps a meaning between calls.
/// </summary>
public class CacheControl : MonoBehaviour {
	
		// Used to spawn enemy 1 prefabs
		public Stack<GameObject> enemy1Pool;
		// Used to spawn enemy 1 shot prefabs
		public Stack<GameObject> enemy1ShotPool;
		// Current Enemy1 cache size
		private int enemy1Size;
		// Current Enemy Shot cache size
		private int enemy1ShotsSize;
		
		// Used to spawn enemy 2 prefabs
		public Stack<GameObject> enemy2Pool;
		// Used to spawn enemy 2 shot prefabs
		public Stack<GameObject> enemy2ShotPool;
		// Current Enemy2 cache size
		private int enemy2Size;
		// Current Enemy2 Shot cache size
		private int enemy2ShotsSize;
		
		// Used to spawn enemy 3 prefabs
		public Stack<GameObject> enemy3Pool;
		// Used to spawn enemy 3 shot prefabs
		public Stack<GameObject> enemy3ShotPool;
		// Current Enemy 3 cache size
		private int enemy3Size;
		// Current Enemy 3 Shot cache size
		private int enemy3ShotsSize;
	
		// Used to spawn enemy 4 shot prefabs
		public Stack<GameObject> enemy4ShotPool;
		// Current Enemy 4 Shot cache size
		private int enemy4ShotsSize;
		
		// Used to spawn meteor prefabs
		public Stack<GameObject> meteorPool;
		
		/// <summary>
		/// Pool of Enemy5Shot objects, filled in Awake with enemy5ShotsSize entries and drained by
		/// SpawnEnemy5Shot.
		/// </summary>
		public Stack<GameObject> enemy5ShotPool;
		
		/// <summary>
		/// Count of Enemy5Shot objects created in Awake (15); it is read only by that loop, so
		/// changing it after Awake does not resize the pool.
		/// </summary>
		private int enemy5ShotsSize;
	
		/// <summary>
		/// Pool of Enemy7 ships, filled in Awake and popped by SpawnEnemy7.
		/// </summary>
		public Stack<GameObject> enemy7Pool;
		
		/// <summary>
		/// Set to 8 in Awake and used only as the loop count that fills enemy7Pool.
		/// </summary>
		private int enemy7Size;
	
		/// <summary>
		/// Pool of ShotExplosion objects popped by SpawnShotExplosion and recycled by name in
		/// ResetCache.
		/// </summary>
		public Stack<GameObject> shotExplosionPool;
	
		/// <summary>
		/// Count of ShotExplosion objects built in Awake (25).
		/// </summary>
		private int shotExplosionSize;

		/// <summary>
		/// Count of Meteor objects built in Awake (25), read only by the loop that fills
		/// meteorPool.
		/// </summary>
		private int meteorSize;
	
		// Used to spawn player shot prefabs
		public Stack<GameObject> playerShot1Pool;
		// Current player shot cache size
		private int playerShots1Size;
	
		/// <summary>
		/// Pool for the second player shot type, popped by SpawnPlayerShot2.
		/// </summary>
		public Stack<GameObject> playerShot2Pool;

		/// <summary>
		/// Set to 6 in Awake; a seventh SpawnPlayerShot2 call finds the stack empty unless objects
		/// have been pushed back onto playerShot2Pool.
		/// </summary>
		private int playerShots2Size;
	
	/// <summary>
	/// Enemy1 explosions
	/// </summary>
		GameObject enemy1ExplosionMaster;
		/// <summary>
		/// One instantiated copy per ring slot, enemy1ExplosionSize entries long;
		/// SpawnEnemy1Explosion returns the entry at the current index.
		/// </summary>
		GameObject[] enemy1Explosions;	
		/// <summary>
		/// The kept pieces of the master (tags other than Exclude and Exclude2), in
		/// GetComponentsInChildren order; their localPosition values give each piece's offset from
		/// the hit point.
		/// </summary>
		Transform[] enemy1ExplosionMasterPositions;
		/// <summary>
		/// Indexed [copy, piece]; the piece index matches the index into
		/// enemy1ExplosionMasterPositions.
		/// </summary>
		Transform[,] enemy1ExplosionsPositions;
		/// <summary>
		/// Rigidbodies paired with enemy1ExplosionsPositions by the same [copy, piece] index;
		/// ResetExplosion moves and wakes these.
		/// </summary>
		Rigidbody[,] enemy1ExplosionsRigids;
		/// <summary>
		/// Ring position of the copy used last; it starts at 0 and is advanced before use, so the
		/// first spawn takes copy 1.
		/// </summary>
		int enemy1ExplosionIndex = 0;
		/// <summary>
		/// Number of copies (6), which is also the length of the ring that enemy1ExplosionIndex
		/// walks.
		/// </summary>
		private int enemy1ExplosionSize;
		/// <summary>
		/// ExplosionControl of each copy, at the same index as enemy1Explosions.
		/// </summary>
		ExplosionControl[] enemy1ExplosionApp;
	
	/// <summary>
	/// Enemy2 explosions
	/// </summary>
		GameObject enemy2ExplosionMaster;
		/// <summary>
		/// Laid out like the Enemy1 set. Every explosion kind below has these same seven fields
		/// with the same meaning and its own independent ring index.
		/// </summary>
		GameObject[] enemy2Explosions;	
		Transform[] enemy2ExplosionMasterPositions;
		Transform[,] enemy2ExplosionsPositions;
		Rigidbody[,] enemy2ExplosionsRigids;
		int enemy2ExplosionIndex = 0;
		private int enemy2ExplosionSize;
		ExplosionControl[] enemy2ExplosionApp;
	
	/// <summary>
	/// Enemy3 explosions
	/// </summary>
		GameObject enemy3ExplosionMaster;
		GameObject[] enemy3Explosions;	
		Transform[] enemy3ExplosionMasterPositions;
		Transform[,] enemy3ExplosionsPositions;
		Rigidbody[,] enemy3ExplosionsRigids;
		int enemy3ExplosionIndex = 0;
		private int enemy3ExplosionSize;
		ExplosionControl[] enemy3ExplosionApp;
	
	/// <summary>
	/// Enemy4 explosions
	/// </summary>
		GameObject enemy4ExplosionMaster;
		GameObject[] enemy4Explosions;	
		Transform[] enemy4ExplosionMasterPositions;
		Transform[,] enemy4ExplosionsPositions;
		Rigidbody[,] enemy4ExplosionsRigids;
		int enemy4ExplosionIndex = 0;
		private int enemy4ExplosionSize;
		ExplosionControl[] enemy4ExplosionApp;
	
	/// <summary>
	/// Enemy5 explosions
	/// </summary>
		GameObject enemy5ExplosionMaster;
		GameObject[] enemy5Explosions;	
		Transform[] enemy5ExplosionMasterPositions;
		Transform[,] enemy5ExplosionsPositions;
		Rigidbody[,] enemy5ExplosionsRigids;
		int enemy5ExplosionIndex = 0;
		private int enemy5ExplosionSize;
		ExplosionControl[] enemy5ExplosionApp;
	
	/// <summary>
	/// Enemy6 explosions
	/// </summary>
		GameObject enemy6ExplosionMaster;
		GameObject[] enemy6Explosions;	
		Transform[] enemy6ExplosionMasterPositions;
		Transform[,] enemy6ExplosionsPositions;
		Rigidbody[,] enemy6ExplosionsRigids;
		int enemy6ExplosionIndex = 0;
		private int enemy6ExplosionSize;
		ExplosionControl[] enemy6ExplosionApp;
	
	/// <summary>
	/// Enemy7 explosions
	/// </summary>
		GameObject enemy7ExplosionMaster;
		GameObject[] enemy7Explosions;	
		Transform[] enemy7ExplosionMasterPositions;
		Transform[,] enemy7ExplosionsPositions;
		Rigidbody[,] enemy7ExplosionsRigids;
		int enemy7ExplosionIndex = 0;
		private int enemy7ExplosionSize;
		ExplosionControl[] enemy7ExplosionApp;
	
	/// <summary>
	/// Enemy8 explosions
	/// </summary>
		GameObject enemy8ExplosionMaster;
		GameObject[] enemy8Explosions;	
		Transform[] enemy8ExplosionMasterPositions;
		Transform[,] enemy8ExplosionsPositions;
		Rigidbody[,] enemy8ExplosionsRigids;
		int enemy8ExplosionIndex = 0;
		private int enemy8ExplosionSize;
		ExplosionControl[] enemy8ExplosionApp;
	
	/// <summary>
	/// Rock1 explosions
	/// </summary>
		GameObject rock1ExplosionMaster;
		GameObject[] rock1Explosions;	
		Transform[] rock1ExplosionMasterPositions;
		Transform[,] rock1ExplosionsPositions;
		Rigidbody[,] rock1ExplosionsRigids;
		int rock1ExplosionIndex = 0;
		private int rock1ExplosionSize;
		ExplosionControl[] rock1ExplosionApp;

	/// <summary>
	/// Rock2 explosions
	/// </summary>
		GameObject rock2ExplosionMaster;
		GameObject[] rock2Explosions;	
		Transform[] rock2ExplosionMasterPositions;
		Transform[,] rock2ExplosionsPositions;
		Rigidbody[,] rock2ExplosionsRigids;
		int rock2ExplosionIndex = 0;
		private int rock2ExplosionSize;
		ExplosionControl[] rock2ExplosionApp;
	
	/// <summary>
	/// Rock3 explosions
	/// </summary>
		GameObject rock3ExplosionMaster;
		GameObject[] rock3Explosions;	
		Transform[] rock3ExplosionMasterPositions;
		Transform[,] rock3ExplosionsPositions;
		Rigidbody[,] rock3ExplosionsRigids;
		int rock3ExplosionIndex = 0;
		private int rock3ExplosionSize;
		ExplosionControl[] rock3ExplosionApp;
	
	/// <summary>
	/// Rock4 explosions
	/// </summary>
		GameObject rock4ExplosionMaster;
		GameObject[] rock4Explosions;	
		Transform[] rock4ExplosionMasterPositions;
		Transform[,] rock4ExplosionsPositions;
		Rigidbody[,] rock4ExplosionsRigids;
		int rock4ExplosionIndex = 0;
		private int rock4ExplosionSize;
		ExplosionControl[] rock4ExplosionApp;
	
	/// <summary>
	/// Meteor explosions
	/// </summary>
		GameObject meteorExplosionMaster;
		GameObject[] meteorExplosions;	
		Transform[] meteorExplosionMasterPositions;
		Transform[,] meteorExplosionsPositions;
		Rigidbody[,] meteorExplosionsRigids;
		int meteorExplosionIndex = 0;
		private int meteorExplosionSize;
		ExplosionControl[] meteorExplosionApp;
	
	/// <summary>
	/// Player explosions
	/// </summary>
		GameObject playerExplosionMaster;
		/// <summary>
		/// Holds a single copy, since playerExplosionSize is 1.
		/// </summary>
		GameObject[] playerExplosions;	
		Transform[] playerExplosionMasterPositions;
		Transform[,] playerExplosionsPositions;
		Rigidbody[,] playerExplosionsRigids;
		/// <summary>
		/// Stays 0 because SpawnPlayerExplosion never advances it, so the one copy is reused on
		/// every call.
		/// </summary>
		int playerExplosionIndex = 0;
		private int playerExplosionSize;
		ExplosionControl[] playerExplosionApp;
		/// <summary>
		/// ParticleSystem on the child named ExplosionParticles of the single player explosion
		/// copy. SpawnPlayerExplosion plays it and ResetCache stops it and hides its renderer.
		/// </summary>
		ParticleSystem playerExplosionParticles;

		/// <summary>
		/// Scene object named ShotCache, looked up in Awake; ResetCache walks its children and
		/// recycles shots and shot explosions by name.
		/// </summary>
		GameObject shotCache;
		/// <summary>
		/// Scene object named UFOCache, parent of every pooled enemy ship and meteor.
		/// </summary>
		GameObject ufoCache;
		/// <summary>
		/// Scene object named ExplosionCache, parent of the master and copies of every explosion
		/// kind.
		/// </summary>
		GameObject explosionCache;
		/// <summary>
		/// Scratch array reused by CreateExplosionArray for the pieces of one copy at a time.
		/// </summary>
		Transform[] tmpPieces;
		/// <summary>
		/// Scratch array of the Rigidbodies of the copy being indexed, paired with tmpPieces by
		/// position.
		/// </summary>
		Rigidbody[] tmpRigids;
		/// <summary>
		/// Shared scratch for the most recently built or spawned object; each Spawn method
		/// overwrites it before returning it, so callers must hold their own reference.
		/// </summary>
		GameObject tmpGameObject;

		/// <summary>
		/// Shared counter for CreateExplosionArray and CreateExplosionApp; each resets it to 0
		/// before use, and because they are called one after the other their uses do not overlap.
		/// </summary>
		int z;


		/// <summary>
		/// Every other method reads fields created here, so this must run before them. The holders
		/// ShotCache, UFOCache and ExplosionCache must already be active in the scene;
		/// GameObject.Find returns null otherwise and the first .transform access throws.
		/// </summary>
		void Awake() {
			// Set self name
			if (gameObject.name != "CacheHolder") {
				gameObject.name = "CacheHolder";	
			}
			// Get all the cache parents
			shotCache = GameObject.Find("ShotCache");
			// The found holders are kept in fields for ResetCache; the setup loops below look them
			// up again by name.
			ufoCache = GameObject.Find("UFOCache");
			explosionCache = GameObject.Find("ExplosionCache");
		
			//
			// Setup object sizes
			//
			enemy1Size = 10;
			// The pools start with these counts, for example 21 Enemy1 shots and 10 Enemy1 ships;
			// once a stack is empty its Spawn method throws, so each count caps how many of that
			// object can be out at once.
			enemy1ShotsSize = 21;
			enemy1Pool = new Stack<GameObject>();
			enemy1ShotPool = new Stack<GameObject>();
		
			enemy2Size = 10;
			enemy2ShotsSize = 11;
			enemy2Pool = new Stack<GameObject>();
			enemy2ShotPool = new Stack<GameObject>();
		
			enemy3Size = 10;
			enemy3ShotsSize = 20;
			enemy3Pool = new Stack<GameObject>();
			enemy3ShotPool = new Stack<GameObject>();
		
			enemy7Size = 8;
			enemy7Pool = new Stack<GameObject>();
		
			meteorSize = 25;
			meteorPool = new Stack<GameObject>();
		
			enemy4ShotsSize = 15;
			enemy4ShotPool = new Stack<GameObject>();
		
			enemy5ShotsSize = 15;
			enemy5ShotPool = new Stack<GameObject>();
		
			shotExplosionSize = 25;
			shotExplosionPool = new Stack<GameObject>();
		
			playerShots1Size = 4;
			playerShot1Pool = new Stack<GameObject>();
		
			playerShots2Size = 6;
			playerShot2Pool = new Stack<GameObject>();
		
			// Each explosion kind gets six copies used in turn; the player kind gets exactly one.
			enemy1ExplosionIndex = 0;
			enemy2ExplosionSize = 6;
			enemy2ExplosionIndex =0;
			enemy1ExplosionSize = 6;
			enemy3ExplosionIndex = 0;
			enemy3ExplosionSize = 6;
			enemy4ExplosionIndex = 0;
			enemy4ExplosionSize = 6;
			enemy5ExplosionIndex = 0;
			enemy5ExplosionSize = 6;
			enemy6ExplosionIndex = 0;
			enemy6ExplosionSize = 6;
			enemy7ExplosionIndex = 0;
			enemy7ExplosionSize = 6;
			enemy8ExplosionIndex = 0;
			enemy8ExplosionSize =6;
			rock1ExplosionIndex = 0;
			rock1ExplosionSize = 6;
			rock2ExplosionIndex = 0;
			rock2ExplosionSize = 6;
			rock3ExplosionIndex = 0;
			rock3ExplosionSize = 6;
			rock4ExplosionIndex = 0;
			rock4ExplosionSize = 6;
			meteorExplosionIndex = 0;
			meteorExplosionSize = 6;
			playerExplosionIndex =0;
			playerExplosionSize = 1;
		
			// Enemy1Shot cache setup
			for (int i=0; i<enemy1ShotsSize; i++) {
				// Resources.Load finds the prefab by its path under a Resources folder and returns
				// null if there is none, after which Instantiate throws.
				tmpGameObject = (GameObject) Instantiate(Resources.Load("Enemy1Shot"));
				tmpGameObject.transform.parent = GameObject.Find("ShotCache").transform;
				// Recycle runs right after creation so each pooled shot sits in its resting state
				// before anything pops it.
				tmpGameObject.GetComponent<Enemy1ShotControl>().Recycle();
				enemy1ShotPool.Push(tmpGameObject);
			}
		
			// Enemy2Shot cache setup
			for (int i=0; i<enemy2ShotsSize; i++) {
				tmpGameObject = (GameObject) Instantiate(Resources.Load("Enemy2Shot"));
				tmpGameObject.transform.parent = GameObject.Find("ShotCache").transform;
				tmpGameObject.GetComponent<Enemy2ShotControl>().Recycle();
				enemy2ShotPool.Push(tmpGameObject);
			}
		
			// Enemy3Shot cache setup
			for (int i=0; i<enemy3ShotsSize; i++) {
				tmpGameObject = (GameObject) Instantiate(Resources.Load("Enemy3Shot"));
				tmpGameObject.transform.parent = GameObject.Find("ShotCache").transform;
				tmpGameObject.GetComponent<Enemy3ShotControl>().Recycle();
				enemy3ShotPool.Push(tmpGameObject);
			}
		
			// Enemy4Shot cache setup
			for (int i=0; i<enemy4ShotsSize; i++) {
					tmpGameObject = (GameObject) Instantiate(Resources.Load("Enemy4Shot"));
					tmpGameObject.transform.parent = GameObject.Find("ShotCache").transform;
					tmpGameObject.GetComponent<Enemy4ShotControl>().Recycle();
					enemy4ShotPool.Push(tmpGameObject);
			
			}
		
			//Enemy5Shot cache setup
			for(int i = 0; i < enemy5ShotsSize; i++)
			{
					tmpGameObject = (GameObject) Instantiate(Resources.Load("Enemy5Shot"));
					tmpGameObject.transform.parent = GameObject.Find("ShotCache").transform;
					tmpGameObject.GetComponent<Enemy5ShotControl>().Recycle();
					enemy5ShotPool.Push(tmpGameObject);
			}
			
			// ShotExplosion cache setup
			for ( int i= 0; i<shotExplosionSize; i++) {
				tmpGameObject = (GameObject) Instantiate(Resources.Load("ShotExplosion"));
				// Recycle runs before parenting here, the reverse of the shot loops; either order
				// leaves the object idle under ShotCache.
				tmpGameObject.GetComponent<ShotExplosionControl>().Recycle();
				tmpGameObject.transform.parent = GameObject.Find("ShotCache").transform;
				shotExplosionPool.Push(tmpGameObject);
			}
		
			// Enemy1 cache setup
			for (int i=0; i<enemy1Size; i++) {
				tmpGameObject = (GameObject) Instantiate(Resources.Load("Enemy1"));
				// Enemy1Disable does for ships what Recycle does for shots, putting the new ship
				// into its idle state before it enters the pool.
				tmpGameObject.GetComponent<Enemy1Control>().Enemy1Disable ();
				// Ships and meteors go under UFOCache, which is the holder ResetCache walks to
				// disable them.
				tmpGameObject.transform.parent = GameObject.Find("UFOCache").transform;
				enemy1Pool.Push(tmpGameObject);
			}
		
			// Enemy2 cache setup
			for (int i=0; i<enemy2Size; i++) {
				tmpGameObject = (GameObject) Instantiate(Resources.Load("Enemy2"));
				tmpGameObject.GetComponent<Enemy2Control>().Enemy2Disable ();
				tmpGameObject.transform.parent = GameObject.Find("UFOCache").transform;
				enemy2Pool.Push(tmpGameObject);
			}
		
			// Enemy3 cache setup
			for (int i=0; i<enemy3Size; i++) {
				tmpGameObject = (GameObject) Instantiate(Resources.Load("Enemy3"));
				tmpGameObject.GetComponent<Enemy3Control>().Enemy3Disable ();
				tmpGameObject.transform.parent = GameObject.Find("UFOCache").transform;
				enemy3Pool.Push(tmpGameObject);
			}
		
			// Enemy7 cache setup
			for (int i=0; i<enemy7Size; i++) {
				tmpGameObject = (GameObject) Instantiate(Resources.Load("Enemy7"));
				tmpGameObject.GetComponent<Enemy7Control>().Enemy7Disable ();
				tmpGameObject.transform.parent = GameObject.Find("UFOCache").transform;
				enemy7Pool.Push(tmpGameObject);
			}
		
			// Meteor cache setup
			for(int i = 0; i < meteorSize; i++)
			{
					tmpGameObject = (GameObject) Instantiate(Resources.Load("Meteor"));
					tmpGameObject.GetComponent<MeteorControl>().MeteorDisable ();
					tmpGameObject.transform.parent = GameObject.Find("UFOCache").transform;
					meteorPool.Push(tmpGameObject);
			
			}
		
			// PlayerShot1 cache setup
			for (int i=0; i<playerShots1Size; i++) {
				// Only four Shot1 objects are pooled, the smallest pool here.
				tmpGameObject = (GameObject) Instantiate(Resources.Load("Shot1"));
				tmpGameObject.GetComponent<Shot1Control>().Recycle();
				tmpGameObject.transform.parent = GameObject.Find("ShotCache").transform;
				playerShot1Pool.Push(tmpGameObject);
			}
		
			// PlayerShot2 cache setup
			for (int i=0; i<playerShots2Size; i++) {
				tmpGameObject = (GameObject) Instantiate(Resources.Load("Shot2"));
				tmpGameObject.transform.parent = GameObject.Find("ShotCache").transform;
				tmpGameObject.GetComponent<Shot2Control>().Recycle();
				playerShot2Pool.Push(tmpGameObject);
			}
				
			// Enemy1 Explosion cache setup
				enemy1ExplosionMaster = (GameObject) Instantiate(Resources.Load("Enemy1Explosion"));
				// The master is instantiated once and then hidden, so that only its copies appear
				// in play. CreateExplosionArray hands the piece tables and copies back through out
				// parameters.
				CreateExplosionArray(enemy1ExplosionMaster, 
						out enemy1ExplosionMasterPositions, 
						out enemy1Explosions, 
						enemy1ExplosionSize, 
						out enemy1ExplosionsPositions, 
						out enemy1ExplosionsRigids);
				// Must follow CreateExplosionArray, since it reads the copies that call stores
				// into enemy1Explosions.
				CreateExplosionApp(enemy1Explosions, out enemy1ExplosionApp);
			
			// Enemy2 Explosion cache setup
				enemy2ExplosionMaster = (GameObject) Instantiate(Resources.Load("Enemy2Explosion"));
				CreateExplosionArray(enemy2ExplosionMaster, 
						out enemy2ExplosionMasterPositions, 
						out enemy2Explosions, 
						enemy2ExplosionSize, 
						out enemy2ExplosionsPositions, 
						out enemy2ExplosionsRigids);
				CreateExplosionApp(enemy2Explosions, out enemy2ExplosionApp);
			
			// Enemy3 Explosion cache setup
				enemy3ExplosionMaster = (GameObject) Instantiate(Resources.Load("Enemy3Explosion"));
				CreateExplosionArray(enemy3ExplosionMaster, 
						out enemy3ExplosionMasterPositions, 
						out enemy3Explosions, 
						enemy3ExplosionSize, 
						out enemy3ExplosionsPositions, 
						out enemy3ExplosionsRigids);
				CreateExplosionApp(enemy3Explosions, out enemy3ExplosionApp);
			
			// Enemy4 Explosion cache setup
				enemy4ExplosionMaster = (GameObject) Instantiate(Resources.Load("Enemy4Explosion"));
				CreateExplosionArray(enemy4ExplosionMaster, 
						out enemy4ExplosionMasterPositions, 
						out enemy4Explosions, 
						enemy4ExplosionSize, 
						out enemy4ExplosionsPositions, 
						out enemy4ExplosionsRigids);
				CreateExplosionApp(enemy4Explosions, out enemy4ExplosionApp);
			
			// Enemy5 Explosion cache setup
				enemy5ExplosionMaster = (GameObject) Instantiate(Resources.Load("Enemy5Explosion"));
				CreateExplosionArray(enemy5ExplosionMaster, 
						out enemy5ExplosionMasterPositions, 
						out enemy5Explosions, 
						enemy5ExplosionSize, 
						out enemy5ExplosionsPositions, 
						out enemy5ExplosionsRigids);
				CreateExplosionApp(enemy5Explosions, out enemy5ExplosionApp);
			
			// Enemy6 Explosion cache setup
				enemy6ExplosionMaster = (GameObject) Instantiate(Resources.Load("Enemy6Explosion"));
				CreateExplosionArray(enemy6ExplosionMaster, 
						out enemy6ExplosionMasterPositions, 
						out enemy6Explosions, 
						enemy6ExplosionSize, 
						out enemy6ExplosionsPositions, 
						out enemy6ExplosionsRigids);
				CreateExplosionApp(enemy6Explosions, out enemy6ExplosionApp);
			
			// Enemy7 Explosion cache setup
				enemy7ExplosionMaster = (GameObject) Instantiate(Resources.Load("Enemy7Explosion"));
				CreateExplosionArray(enemy7ExplosionMaster, 
						out enemy7ExplosionMasterPositions, 
						out enemy7Explosions, 
						enemy7ExplosionSize, 
						out enemy7ExplosionsPositions, 
						out enemy7ExplosionsRigids);
				CreateExplosionApp(enemy7Explosions, out enemy7ExplosionApp);
			
			// Enemy8 Explosion cache setup
				enemy8ExplosionMaster = (GameObject) Instantiate(Resources.Load("Enemy8Explosion"));
				CreateExplosionArray(enemy8ExplosionMaster, 
						out enemy8ExplosionMasterPositions, 
						out enemy8Explosions, 
						enemy8ExplosionSize, 
						out enemy8ExplosionsPositions, 
						out enemy8ExplosionsRigids);
				CreateExplosionApp(enemy8Explosions, out enemy8ExplosionApp);
			
			// Rock1 Explosion cache setup
				rock1ExplosionMaster = (GameObject) Instantiate(Resources.Load("Rock1Explosion"));
				CreateExplosionArray(rock1ExplosionMaster, 
						out rock1ExplosionMasterPositions, 
						out rock1Explosions, 
						rock1ExplosionSize, 
						out rock1ExplosionsPositions, 
						out rock1ExplosionsRigids);
				CreateExplosionApp(rock1Explosions, out rock1ExplosionApp);
			
			// Rock2 Explosion cache setup
				rock2ExplosionMaster = (GameObject) Instantiate(Resources.Load("Rock2Explosion"));
				CreateExplosionArray(rock2ExplosionMaster, 
						out rock2ExplosionMasterPositions, 
						out rock2Explosions, 
						rock2ExplosionSize, 
						out rock2ExplosionsPositions, 
						out rock2ExplosionsRigids);
				CreateExplosionApp(rock2Explosions, out rock2ExplosionApp);
			
			// Rock3 Explosion cache setup
				rock3ExplosionMaster = (GameObject) Instantiate(Resources.Load("Rock3Explosion"));
				CreateExplosionArray(rock3ExplosionMaster, 
						out rock3ExplosionMasterPositions, 
						out rock3Explosions, 
						rock3ExplosionSize, 
						out rock3ExplosionsPositions, 
						out rock3ExplosionsRigids);
				CreateExplosionApp(rock3Explosions, out rock3ExplosionApp);
			
			// Rock4 Explosion cache setup
				rock4ExplosionMaster = (GameObject) Instantiate(Resources.Load("Rock4Explosion"));
				CreateExplosionArray(rock4ExplosionMaster, 
						out rock4ExplosionMasterPositions, 
						out rock4Explosions, 
						rock4ExplosionSize, 
						out rock4ExplosionsPositions, 
						out rock4ExplosionsRigids);
				CreateExplosionApp(rock4Explosions, out rock4ExplosionApp);
			
			// Meteor Explosion cache setup
				meteorExplosionMaster = (GameObject) Instantiate(Resources.Load("MeteorExplosion"));
				CreateExplosionArray(meteorExplosionMaster, 
						out meteorExplosionMasterPositions, 
						out meteorExplosions, 
						meteorExplosionSize, 
						out meteorExplosionsPositions, 
						out meteorExplosionsRigids);
				CreateExplosionApp(meteorExplosions, out meteorExplosionApp);
			
			// Player Explosion cache setup
				playerExplosionMaster = (GameObject) Instantiate(Resources.Load("PlayerExplosion"));
				CreateExplosionArray(playerExplosionMaster, 
						out playerExplosionMasterPositions, 
						out playerExplosions, 
						playerExplosionSize, 
						out playerExplosionsPositions, 
						out playerExplosionsRigids);
				CreateExplosionApp(playerExplosions, out playerExplosionApp);
				// Reads the only player copy, so that prefab must have a child named
				// ExplosionParticles with a ParticleSystem or this line throws.
				playerExplosionParticles = playerExplosions[0].transform.FindChild("ExplosionParticles").GetComponent<ParticleSystem>();
		}
		
		/// <summary>
		/// Create supporting App controls
		/// </summary>
		/// <param name="explosions">
		/// An <see cref="GameObject[]"/>
		/// </param>
		/// <param name="explosionApp">
		/// An <see cref="ExplosionControl[]"/>
		/// </param>
		void CreateExplosionApp(GameObject[] explosions, out ExplosionControl[] explosionApp) {
			// Builds one controller per copy in the same order, so explosionApp[i] always belongs
			// to explosions[i].
			z = 0;
			explosionApp = new ExplosionControl[explosions.Length];
			foreach (GameObject g in explosions) {
				explosionApp[z] = g.GetComponent<ExplosionControl>();
				// PrepareExplosion runs once per copy at setup, before any PlaceExplosion or
				// InitExplosion call from the Spawn methods.
				explosionApp[z].PrepareExplosion();
				z++;
			}
		}
		
		/// <summary>
		/// Create an array for specified explosion gameobject
		/// </summary>
		/// <param name="explosionMaster">
		/// An <see cref="GameObject"/>
		/// </param>
		/// <param name="explosionMasterPositions">
		/// An <see cref="Transform[]"/>
		/// </param>
		/// <param name="explosions">
		/// An <see cref="GameObject[]"/>
		/// </param>
		/// <param name="explosionSize">
		/// An <see cref="System.Int32"/>
		/// </param>
		/// <param name="explosionsPositions">
		/// An <see cref="Transform[,]"/>
		/// </param>
		/// <param name="explosionsRigids">
		/// An <see cref="Rigidbody[,]"/>
		/// </param>
		void CreateExplosionArray(GameObject explosionMaster,  
				out Transform[] explosionMasterPositions, 
				out GameObject[] explosions, 
				int explosionSize,
				out Transform[,] explosionsPositions, 
				out Rigidbody[,] explosionsRigids) {
			// Move the explosion prefab well out of the way
			explosionMaster.transform.position = new Vector3(-1000,-1000,-1000);
		
			// Fill the master explosion positions array with relevant info
			z = 0;
			// Two passes over the same children: this one only counts kept pieces to size the
			// array, the next one fills it. GetComponentsInChildren(true) includes the root and
			// inactive children, so 14 transforms with 2 tagged Exclude or Exclude2 give z = 12.
			foreach (Transform t in explosionMaster.GetComponentsInChildren<Transform>(true)) {
				if (t.tag != "Exclude" && t.tag != "Exclude2") {
					z++;
				}
			}
			explosionMasterPositions = new Transform[z];
			z = 0;
			foreach (Transform t in explosionMaster.GetComponentsInChildren<Transform>(true)) {
				if (t.tag != "Exclude" && t.tag != "Exclude2") {
					explosionMasterPositions[z] = t;
					// Every kept piece must have a Collider, a Rigidbody and a Renderer, or these
					// property accesses throw. The master's pieces are switched off and frozen so
					// that only the copies take part in play.
					explosionMasterPositions[z].collider.enabled = false;
					explosionMasterPositions[z].rigidbody.isKinematic = true;
					explosionMasterPositions[z].renderer.enabled = false;
					z++;
				}
			}
		
			// Set the master explosion parent to the cache #holder
			explosionMaster.transform.parent = GameObject.Find("ExplosionCache").transform;
		
			// Initialise arrays
			explosions = new GameObject[explosionSize];
			// Rows are copies and columns are master pieces, so 6 copies of a 12-piece master give
			// two 6 by 12 tables.
			explosionsPositions = new Transform[explosionSize,explosionMasterPositions.Length];
			explosionsRigids =  new Rigidbody[explosionSize, explosionMasterPositions.Length];
			
			// Copies are made before the master's tags are changed below, so each copy keeps the
			// original tags and the same Exclude filter picks out the same pieces in it.
			for (int i = 0; i < explosionSize; i++) {
				// Instatiate 
				explosions[i] = (GameObject) Instantiate(explosionMaster);
				// Position off screen
				explosions[i].transform.position = new Vector3(-1000,-1000,-1000);
				// Parent under explosion cache parent
				explosions[i].transform.parent = GameObject.Find("ExplosionCache").transform;
				// Get all child transforms
				tmpPieces = explosions[i].GetComponentsInChildren<Transform>(true);
				// Gathered separately from tmpPieces; the z-th kept transform is paired with
				// tmpRigids[z], the z-th Rigidbody in this copy's own child order.
				tmpRigids = explosions[i].GetComponentsInChildren<Rigidbody>(true);
				z = 0;
				foreach (Transform t in tmpPieces) {
					if (t.tag != "Exclude" && t.tag != "Exclude2") {
						// With the same tags as the master, z ends at
						// explosionMasterPositions.Length, filling exactly one row of each table.
						explosionsPositions[i,z] = t;
						explosionsRigids[i,z] = tmpRigids[z];
						z++;
					}
				}
				
			}
			
			// Remove tags (since we don't want explosion pieces attaching to new explosions)
			foreach (Transform t in explosionMaster.GetComponentsInChildren<Transform>()) {
				// Without includeInactive only the master's active transforms are retagged. After
				// this the master's pieces carry Exclude and never match the Explosions check in
				// ResetCache.
				t.tag = "Exclude";
			}
		}
	
		
		/// <summary>
		/// Reset explosion positions ready to use
		/// </summary>
		/// <param name="explosionMasterPositions">
		/// An <see cref="Transform[]"/>
		/// </param>
		/// <param name="explosionIndex">
		/// An <see cref="System.Int32"/>
		/// </param>
		/// <param name="explosionsPositions">
		/// An <see cref="Transform[,]"/>
		/// </param>
		/// <param name="explosionsRigids">
		/// An <see cref="Rigidbody[,]"/>
		/// </param>
		/// <param name="rPos">
		/// An <see cref="Vector3"/>
		/// </param>
		void ResetExplosion(Transform[] explosionMasterPositions, 
				int explosionIndex, 
				Transform[,] explosionsPositions, 
				Rigidbody[,] explosionsRigids, 
				Vector3 rPos) {
			// Walks the master's piece list and uses piece i of row explosionIndex. For a piece at
			// local (0.5, 0, -1) and rPos (10, 2, 0), the piece lands at (10.5, 2, -1) plus a
			// random offset of up to 1 either way on each axis.
			for (int i=0; i<explosionMasterPositions.Length; i++) {
				// Switches the piece on in case it was deactivated since this copy was last used.
				explosionsPositions[explosionIndex,i].gameObject.SetActive(true);
				// Turning isKinematic off and clearing velocity lets each piece start from rest,
				// whatever state the previous explosion in this slot left it in.
				explosionsRigids[explosionIndex,i].isKinematic = false;
				explosionsRigids[explosionIndex,i].velocity = Vector3.zero;
				// Move the explosion to where the shot or other explodable hit and then add a 0-1 value to the position
				// this is to make the explosion appear more natural when spawned
				explosionsRigids[explosionIndex,i].position = 
						explosionMasterPositions[i].localPosition + 
						rPos + new Vector3(Random.Range(-1.0f,1.0f), Random.Range(-1.0f,1.0f), Random.Range(-1.0f,1.0f));
				// Collider and renderer come on only after the move, so the piece appears at its
				// new spot.
				explosionsRigids[explosionIndex,i].collider.enabled = true;
				explosionsRigids[explosionIndex,i].renderer.enabled = true;
			}
		}

		
	//
	// ----------------
	// Functions -----
	// ----------------
	
		/// <summary>
		/// Spawns the enemy1 shot.
		/// </summary>
		/// <returns>Enemy1 GameObject</returns>
		public GameObject SpawnEnemy1Shot(Vector3 pos) {
			// Pop takes the most recently pushed object; on an empty stack it throws
			// InvalidOperationException, so at most 21 of these can be out before any return to
			// the pool.
			tmpGameObject = enemy1ShotPool.Pop();
			tmpGameObject.GetComponent<Enemy1ShotControl>().Init(pos);
			return tmpGameObject;
		}
	
			
	/// <summary>
	/// Spawns the enemy2 shot.
	/// </summary>
	/// <returns>Enemy2 GameObject</returns>
		public GameObject SpawnEnemy2Shot(Vector3 pos) {
			// Same pop-then-Init pattern on a pool of 11.
			tmpGameObject = enemy2ShotPool.Pop();
			tmpGameObject.GetComponent<Enemy2ShotControl>().Init(pos);
			return tmpGameObject;
		}
	
		
	/// <summary>
	/// Spawns the enemy3 shot.
	/// </summary>
	/// <returns>Enemy3 Gameobject</returns>
		public GameObject SpawnEnemy3Shot(Vector3 pos) {
			// Pool of 20, popped and initialised at pos.
			tmpGameObject = enemy3ShotPool.Pop();
			tmpGameObject.GetComponent<Enemy3ShotControl>().Init(pos);
			return tmpGameObject;
		}
	
		
	/// <summary>
	/// Spawns the enemy4 shot.
	/// </summary>
	/// <returns>Enemy4 Gameobject</returns>
		public GameObject SpawnEnemy4Shot(Vector3 pos) {
			// Pool of 15; Init places the shot at pos.
			tmpGameObject = enemy4ShotPool.Pop();
			tmpGameObject.GetComponent<Enemy4ShotControl>().Init(pos);
			return tmpGameObject;
		}
	
		
	
	/// <summary>
	/// Spawns the enemy5 shot.
	/// </summary>
	/// <returns>Enemy5 Gameobject</returns>
		public GameObject SpawnEnemy5Shot(Vector3 pos) {
				// Pool of 15; Pop throws once all are out.
				tmpGameObject = enemy5ShotPool.Pop();
				tmpGameObject.GetComponent<Enemy5ShotControl>().Init(pos);
				return tmpGameObject;
		}
		
		
	/// <summary>
	/// Spawns the shot explosion.
	/// </summary>
	/// <returns>
	/// ShotExplosion Gameobject
	/// </returns>
	public GameObject SpawnShotExplosion(Vector3 pos) {
				// Pool of 25 ShotExplosion objects, placed by Init at pos.
				tmpGameObject = shotExplosionPool.Pop();
				tmpGameObject.GetComponent<ShotExplosionControl>().Init(pos);
				return tmpGameObject;
	}
	
	/// <summary>
	/// Spawns an enemey1.
	/// </summary>
	/// <returns>Enemy1 GameObject</returns>
		public GameObject SpawnEnemy1(Vector3 pos) {
			// Takes one of the ten pooled Enemy1 ships and starts it with Enemy1Init.
			tmpGameObject = enemy1Pool.Pop();
			tmpGameObject.GetComponent<Enemy1Control>().Enemy1Init ();
			return tmpGameObject;
		}
	
		
	/// <summary>
	/// Spawns an enemey2.
	/// </summary>
	/// <returns>Enemy2 GameObject</returns>
		public  GameObject SpawnEnemy2(Vector3 pos) {
			// Takes one of the ten pooled Enemy2 ships and starts it with Enemy2Init.
			tmpGameObject = enemy2Pool.Pop();
			tmpGameObject.GetComponent<Enemy2Control>().Enemy2Init ();
			
			return tmpGameObject;
		}
	
		
	/// <summary>
	/// Spawns an enemey3.
	/// </summary>
	/// <returns>Enemy3 GameObject</returns>
		public GameObject SpawnEnemy3(Vector3 pos) {
			// Pool of ten Enemy3 ships.
			tmpGameObject = enemy3Pool.Pop();
			tmpGameObject.GetComponent<Enemy3Control>().Enemy3Init ();
			return tmpGameObject;
		}
	
		
	/// <summary>
	/// Spawns an enemy7.
	/// </summary>
	/// <returns>Enemy7 GameObject</returns>
		public GameObject SpawnEnemy7(Vector3 pos) {
			// Pool of eight Enemy7 ships, the smallest ship pool.
			tmpGameObject = enemy7Pool.Pop();
			tmpGameObject.GetComponent<Enemy7Control>().Enemy7Init ();
			return tmpGameObject;
		}
	
		
	/// <summary>
	/// Spawns a Meteor.
	/// </summary>
	/// <returns>Meteor GameObject</returns>
		public GameObject SpawnMeteor(Vector3 pos) {
			// Pool of 25 meteors, started with MeteorInit.
			tmpGameObject = meteorPool.Pop();
			tmpGameObject.GetComponent<MeteorControl>().MeteorInit ();
			return tmpGameObject;
		}
	
		
	/// <summary>
	/// Spawn a player shot
	/// </summary>
	/// <param name="pos">
	/// An <see cref="Vector3"/>
	/// </param>
	/// <returns>
	/// Player GameObject
	/// </returns>
		public GameObject SpawnPlayerShot1(Vector3 pos, int rot) {
				// rot is passed on with pos to Init. The pool holds four, so a fifth shot out at
				// once empties the stack and Pop throws.
				tmpGameObject = playerShot1Pool.Pop();
				tmpGameObject.GetComponent<Shot1Control>().Init (pos, rot);
				return tmpGameObject;
		}
	
	
	/// <summary>
	/// Spawn a player shot
	/// </summary>
	/// <param name="pos">
	/// An <see cref="Vector3"/>
	/// </param>
	/// <returns>
	/// Player GameObject
	/// </returns>
	public GameObject SpawnPlayerShot2(Vector3 pos, int rot) {
			// Pool of six, started with pos and rot like Shot1.
			tmpGameObject = playerShot2Pool.Pop();
			tmpGameObject.GetComponent<Shot2Control>().Init (pos, rot);
			return tmpGameObject;
	}
	
		
	/// <summary>
	/// Spawns the enemy1 explosion.
	/// </summary>
	/// <returns>Enemy Explosion GameObject</returns>
		public GameObject SpawnEnemy1Explosion(Vector3 pos) {
			// Increment index, loop around when weve reached the cache size limit.
			enemy1ExplosionIndex++;
			// Advance then wrap: with size 6 the index runs 1, 2, 3, 4, 5, 0, 1, so the seventh
			// call reuses the copy the first call used, whatever state it is in.
			if (enemy1ExplosionIndex > enemy1ExplosionSize-1) {
				enemy1ExplosionIndex = 0;
			}
			// PlaceExplosion runs first, then ResetExplosion moves and wakes the pieces, and
			// InitExplosion with true runs last; the other explosion kinds keep this order.
			enemy1ExplosionApp[enemy1ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(enemy1ExplosionMasterPositions, 
				enemy1ExplosionIndex, 
				enemy1ExplosionsPositions, 
				enemy1ExplosionsRigids, 
				pos);
	
			// Activate the explosion pieces
			enemy1ExplosionApp[enemy1ExplosionIndex].InitExplosion(pos, true);
			// The returned copy stays in the ring and is handed out again six calls later.
			return enemy1Explosions[enemy1ExplosionIndex];
	}
	
		
	/// <summary>
	/// Spawns the enemy2 explosion.
	/// </summary>
	/// <returns>Enemy2 Explosion GameObject</returns>
		public GameObject SpawnEnemy2Explosion(Vector3 pos) {
			// Increment index, loop around when weve reached the cache size limit.
			enemy2ExplosionIndex++;
			// Own index, so Enemy2 explosions never take slots from another kind.
			if (enemy2ExplosionIndex > enemy2ExplosionSize-1) {
				enemy2ExplosionIndex = 0;
			}
			enemy2ExplosionApp[enemy2ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(enemy2ExplosionMasterPositions, 
				enemy2ExplosionIndex, 
				enemy2ExplosionsPositions, 
				enemy2ExplosionsRigids, 
				pos);
			// Activate the UFO pieces
			enemy2ExplosionApp[enemy2ExplosionIndex].InitExplosion(pos, true);
			return enemy2Explosions[enemy2ExplosionIndex];
	}
	
		
	/// <summary>
	/// Spawns the enemy3 explosion.
	/// </summary>
	/// <returns>Enemy3 Explosion GameObject</returns>
		public  GameObject SpawnEnemy3Explosion(Vector3 pos) {
			// Same ring step for Enemy3: six slots, index wraps from 5 to 0.
			enemy3ExplosionIndex++;
			if (enemy3ExplosionIndex > enemy3ExplosionSize-1) {
				enemy3ExplosionIndex = 0;
			}
		
			enemy3ExplosionApp[enemy3ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(enemy3ExplosionMasterPositions, 
				enemy3ExplosionIndex, 
				enemy3ExplosionsPositions, 
				enemy3ExplosionsRigids, 
				pos);
			enemy3ExplosionApp[enemy3ExplosionIndex].InitExplosion(pos, true);
			return enemy3Explosions[enemy3ExplosionIndex];
	}
	
		
	/// <summary>
	/// Spawns the enemy4 explosion.
	/// </summary>
		public GameObject SpawnEnemy4Explosion(Vector3 pos) {
			// Same ring step for Enemy4 with its own six copies.
			enemy4ExplosionIndex++;
			if (enemy4ExplosionIndex > enemy4ExplosionSize-1) {
				enemy4ExplosionIndex = 0;
			}
		
			enemy4ExplosionApp[enemy4ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(enemy4ExplosionMasterPositions, 
				enemy4ExplosionIndex, 
				enemy4ExplosionsPositions, 
				enemy4ExplosionsRigids, 
				pos);
			enemy4ExplosionApp[enemy4ExplosionIndex].InitExplosion(pos, true);
			return enemy4Explosions[enemy4ExplosionIndex];

	}
		
	/// <summary>
	/// Spawns the enemy5 explosion.
	/// </summary>
		public GameObject SpawnEnemy5Explosion(Vector3 pos) {
			// Same ring step for Enemy5.
			enemy5ExplosionIndex++;
			if (enemy5ExplosionIndex > enemy5ExplosionSize-1) {
				enemy5ExplosionIndex = 0;
			}
		
			enemy5ExplosionApp[enemy5ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(enemy5ExplosionMasterPositions, 
				enemy5ExplosionIndex, 
				enemy5ExplosionsPositions, 
				enemy5ExplosionsRigids, 
				pos);
			enemy5ExplosionApp[enemy5ExplosionIndex].InitExplosion(pos, true);
			return enemy5Explosions[enemy5ExplosionIndex];

		}
	
		
	/// <summary>
	/// Spawns the enemy6 explosion.
	/// </summary>
		public GameObject SpawnEnemy6Explosion(Vector3 pos) {
			// Same ring step for Enemy6, which has explosion copies but no ship pool here.
			enemy6ExplosionIndex++;
			if (enemy6ExplosionIndex > enemy6ExplosionSize-1) {
				enemy6ExplosionIndex = 0;
			}
		
			enemy6ExplosionApp[enemy6ExplosionIndex].PlaceExplosion(pos);
		
			ResetExplosion(enemy6ExplosionMasterPositions, 
				enemy6ExplosionIndex, 
				enemy6ExplosionsPositions, 
				enemy6ExplosionsRigids, 
				pos);
			enemy6ExplosionApp[enemy6ExplosionIndex].InitExplosion(pos, true);
			return enemy6Explosions[enemy6ExplosionIndex];
	}
		
	/// <summary>
	/// Spawns the enemy7 explosion.
	/// </summary>
		public GameObject SpawnEnemy7Explosion(Vector3 pos) {
			// Same ring step for Enemy7.
			enemy7ExplosionIndex++;
			if (enemy7ExplosionIndex > enemy7ExplosionSize-1) {
				enemy7ExplosionIndex = 0;
			}
		
			enemy7ExplosionApp[enemy7ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(enemy7ExplosionMasterPositions, 
				enemy7ExplosionIndex, 
				enemy7ExplosionsPositions, 
				enemy7ExplosionsRigids, 
				pos);
			enemy7ExplosionApp[enemy7ExplosionIndex].InitExplosion(pos, true);
			return enemy7Explosions[enemy7ExplosionIndex];
	}
		
	/// <summary>
	/// Spawns the enemy8 explosion.
	/// </summary>
		public GameObject SpawnEnemy8Explosion(Vector3 pos) {
			// Same ring step for Enemy8, which also has only explosion copies here.
			enemy8ExplosionIndex++;
			if (enemy8ExplosionIndex > enemy8ExplosionSize-1) {
				enemy8ExplosionIndex = 0;
			}
		
			enemy8ExplosionApp[enemy8ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(enemy8ExplosionMasterPositions, 
				enemy8ExplosionIndex, 
				enemy8ExplosionsPositions, 
				enemy8ExplosionsRigids, 
				pos);
			enemy8ExplosionApp[enemy8ExplosionIndex].InitExplosion(pos, true);
			return enemy8Explosions[enemy8ExplosionIndex];
	}
		
	/// <summary>
	/// Spawns the rock1 explosion.
	/// </summary>
		public GameObject SpawnRock1Explosion(Vector3 pos) {
			// Rock explosions use the same six-slot ring as the enemies.
			rock1ExplosionIndex++;
			if (rock1ExplosionIndex > rock1ExplosionSize-1) {
				rock1ExplosionIndex = 0;
			}
		
			rock1ExplosionApp[rock1ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(rock1ExplosionMasterPositions, 
				rock1ExplosionIndex, 
				rock1ExplosionsPositions, 
				rock1ExplosionsRigids, 
				pos);
			rock1ExplosionApp[rock1ExplosionIndex].InitExplosion(pos, true);
			return rock1Explosions[rock1ExplosionIndex];
	}
	
		
	/// <summary>
	/// Spawns the rock2 explosion
	/// </summary>
		public GameObject SpawnRock2Explosion(Vector3 pos) {
			// Same ring step for Rock2.
			rock2ExplosionIndex++;
			if (rock2ExplosionIndex > rock2ExplosionSize-1) {
				rock2ExplosionIndex = 0;
			}
		
			rock2ExplosionApp[rock2ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(rock2ExplosionMasterPositions,  
				rock2ExplosionIndex, 
				rock2ExplosionsPositions, 
				rock2ExplosionsRigids, 
				pos);
			rock2ExplosionApp[rock2ExplosionIndex].InitExplosion(pos, true);
			return rock2Explosions[rock2ExplosionIndex];

	}
	
		
	/// <summary>
	/// Spawns the rock3 explosion
	/// </summary>
		public GameObject SpawnRock3Explosion(Vector3 pos) {
			// Same ring step for Rock3.
			rock3ExplosionIndex++;
			if (rock3ExplosionIndex > rock3ExplosionSize-1) {
				rock3ExplosionIndex = 0;
			}
		
			rock3ExplosionApp[rock3ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(rock3ExplosionMasterPositions, 
				rock3ExplosionIndex, 
				rock3ExplosionsPositions, 
				rock3ExplosionsRigids, 
				pos);
			rock3ExplosionApp[rock3ExplosionIndex].InitExplosion(pos, true);
			return rock3Explosions[rock3ExplosionIndex];
	}
	
		
	/// <summary>
	/// Spawns the rock4 explosion
	/// </summary>
		public GameObject SpawnRock4Explosion(Vector3 pos) {
			// Same ring step for Rock4.
			rock4ExplosionIndex++;
			if (rock4ExplosionIndex > rock4ExplosionSize-1) {
				rock4ExplosionIndex = 0;
			}
		
			rock4ExplosionApp[rock4ExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(rock4ExplosionMasterPositions, 
				rock4ExplosionIndex, 
				rock4ExplosionsPositions, 
				rock4ExplosionsRigids, 
				pos);
			rock4ExplosionApp[rock4ExplosionIndex].InitExplosion(pos, true);
			return rock4Explosions[rock4ExplosionIndex];
	}
	
	/// <summary>
	/// Spawns the meteor explosion
	/// </summary>
		
		public GameObject SpawnMeteorExplosion(Vector3 pos) {
			// Same ring step for meteor explosions; meteors themselves come from meteorPool.
			meteorExplosionIndex++;
			if (meteorExplosionIndex > meteorExplosionSize-1) {
				meteorExplosionIndex = 0;
			}
			
			meteorExplosionApp[meteorExplosionIndex].PlaceExplosion(pos);
			ResetExplosion(meteorExplosionMasterPositions, 
				meteorExplosionIndex, 
				meteorExplosionsPositions, 
				meteorExplosionsRigids, 
				pos);
			meteorExplosionApp[meteorExplosionIndex].InitExplosion(pos, true);
			return meteorExplosions[meteorExplosionIndex];
	}
	
		
	/// <summary>
	/// Spawns the Player explosions
	/// </summary>
		public GameObject SpawnPlayerExplosion(Vector3 pos) {
			// There can only be one Player!
			playerExplosionApp[0].PlaceExplosion(pos);
			// playerExplosionIndex is always 0 here, so each call rebuilds the one copy at the new
			// point.
			ResetExplosion(playerExplosionMasterPositions,  
				playerExplosionIndex,  
				playerExplosionsPositions, 
				playerExplosionsRigids, 
				pos);
			// Passes false where every other kind passes true.
			playerExplosionApp[playerExplosionIndex].InitExplosion(pos, false);
			// The particle system is moved to the hit point and its renderer switched back on,
			// because ResetCache hides it.
			playerExplosionParticles.transform.position = pos;
			playerExplosionParticles.renderer.enabled = true;
			playerExplosionParticles.Play();
			return playerExplosions[playerExplosionIndex];
	}

	/// <summary>
	/// Returns everything to idle without destroying anything: explosion pieces are hidden and
	/// frozen off screen, player particles are stopped, shots are recycled and ships disabled. The
	/// outer loops call GetComponentsInChildren without includeInactive, so they visit only active
	/// objects under each holder.
	/// </summary>
	public void ResetCache() {
		// Remove all Explosions
		foreach (Transform t in explosionCache.GetComponentsInChildren<Transform>()) {
			// Pieces are reached through an ancestor tagged Exclude, and only descendants tagged
			// Explosions are frozen; the master's pieces were retagged Exclude at setup, so they
			// are left as they are.
			if (t.tag == "Exclude") {
				foreach (Transform t2 in t.GetComponentsInChildren<Transform>(true)) {
					if (t2.CompareTag("Explosions")) {
						t2.collider.enabled = false;
						t2.renderer.enabled = false;
						t2.rigidbody.isKinematic = true;
						// Parked at -500 on each axis, apart from the -1000 spot used while
						// building.
						t2.rigidbody.position = new Vector3(-500,-500,-500);
					}
				}
			}
		}
		// Stop player explosion particles
		playerExplosionParticles.Stop ();
		playerExplosionParticles.renderer.enabled = false;
		
		// Remove all shots
		foreach (Transform t in shotCache.GetComponentsInChildren<Transform>()) {
			// Matching is by name: Instantiate appends (Clone) to the prefab name, so renaming a
			// pooled object would keep it out of this loop.
			if (t.name == "Enemy1Shot(Clone)") {
				t.GetComponent<Enemy1ShotControl>().Recycle();
			} else if (t.name == "Enemy2Shot(Clone)") {
				t.GetComponent<Enemy2ShotControl>().Recycle();
			}
			// Names are checked one after another, and since they all differ a transform matches
			// at most one branch.
			if (t.name == "Enemy3Shot(Clone)") {
				t.GetComponent<Enemy3ShotControl>().Recycle();
			}
			if (t.name == "Enemy4Shot(Clone)") {
				t.GetComponent<Enemy4ShotControl>().Recycle();
			}
			if (t.name == "Enemy5Shot(Clone)") {
				t.GetComponent<Enemy5ShotControl>().Recycle();
			}
			if (t.name == "Shot1(Clone)") {
				t.GetComponent<Shot1Control>().Recycle();
			}
			if (t.name == "Shot2(Clone)") {
				t.GetComponent<Shot2Control>().Recycle();
			}
			if (t.name == "ShotExplosion(Clone)") {
				t.GetComponent<ShotExplosionControl>().Recycle();
			}
			
		}
		// Remove all NPC's
		foreach (Transform t in ufoCache.GetComponentsInChildren<Transform>()) {
			// Ships and meteors are found by clone name under UFOCache and disabled with the same
			// call Awake used when pooling them.
			if (t.name == "Enemy1(Clone)") {
				t.gameObject.GetComponent<Enemy1Control>().Enemy1Disable ();
			}
			if (t.name == "Enemy2(Clone)") {
				t.gameObject.GetComponent<Enemy2Control>().Enemy2Disable();
			}
			if (t.name == "Enemy3(Clone)") {
				t.gameObject.GetComponent<Enemy3Control>().Enemy3Disable ();
			}
			if (t.name == "Meteor(Clone)") {
				t.gameObject.GetComponent<MeteorControl>().MeteorDisable ();
			}
			if (t.name == "Enemy7(Clone)") {
				t.gameObject.GetComponent<Enemy7Control>().Enemy7Disable ();
			}
		}
		
		
	}
			
}

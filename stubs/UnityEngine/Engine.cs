// Plain stand-in engine core: the object registry, messages by name, the frame loop, scenes, prefabs, contacts and invokes, driven by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Drives the stand-in engine: the host registers scenes and prefabs and steps frames.</summary>
	public static class Engine
	{
		/// <summary>A pending Invoke or InvokeRepeating.</summary>
		internal sealed class Invocation
		{
			internal MonoBehaviour behaviour;
			internal string method;
			internal float due;
			internal float repeatRate;
			internal long order;
		}

		/// <summary>A contact between two colliders: found where their boxes meet, or declared by the host.</summary>
		sealed class Touch
		{
			internal Collider first;
			internal Collider second;
			internal bool entered;
			internal bool trigger;
			internal bool declared;
			internal bool seen;
		}

		static readonly string[] builtInLayers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
		internal static readonly CultureInfo Culture = CultureInfo.InvariantCulture;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> sceneBuilders = new List<Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<long, Touch> contacts = new Dictionary<long, Touch>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		internal static string[] layerNames = NewLayerTable();
		/// <summary>For each layer, the layers (as bits) whose colliders it does not meet.</summary>
		internal static int[] ignoredLayers = new int[32];
		internal static int prefabDepth;
		internal static int holdDepth;
		internal static int levelIndex = -1;
		internal static int pendingLevel = -1;
		static float accumulator;
		static long invokeCount;

		/// <summary>Where every printed line goes; Console.Out by default.</summary>
		public static TextWriter Output { get; set; } = Console.Out;
		/// <summary>Where PlayerPrefs live.</summary>
		public static string DataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "moonbuggy");
		/// <summary>Set by Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Every live scene and kept object (not prefabs), active or not, in creation order.</summary>
		public static IEnumerable<GameObject> Objects
		{
			get
			{
				for (int index = 0; index < objects.Count; index++)
				{
					if (!objects[index].destroyed)
					{
						yield return objects[index];
					}
				}
			}
		}

		public static void Print(string line)
		{
			Output.WriteLine(line);
		}

		static string[] NewLayerTable()
		{
			string[] names = new string[32];
			builtInLayers.CopyTo(names, 0);
			return names;
		}

		/// <summary>Destroys every object (kept ones and prefabs too) and clears time, input, contacts, loads, scenes, prefabs, layers, invokes, PlayerPrefs and the quit flag.</summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects)
			{
				MarkDestroyed(gameObject);
			}
			foreach (GameObject prefab in prefabs.Values)
			{
				MarkDestroyed(prefab);
			}
			objects.Clear();
			prefabs.Clear();
			prefabBuilders.Clear();
			sceneNames.Clear();
			sceneBuilders.Clear();
			invokes.Clear();
			contacts.Clear();
			Input.pressed.Clear();
			Input.down.Clear();
			Time.deltaTime = 0f;
			Time.unscaledDeltaTime = 0f;
			Time.time = 0f;
			Time.timeScale = 1f;
			Time.maximumDeltaTime = 1f / 3f;
			accumulator = 0f;
			layerNames = NewLayerTable();
			ignoredLayers = new int[32];
			PlayerPrefs.values = null;
			QuitRequested = false;
			levelIndex = -1;
			pendingLevel = -1;
			prefabDepth = 0;
			holdDepth = 0;
		}

		/// <summary>Ends the game as the Unity player quits: sets QuitRequested and writes PlayerPrefs. Application.Quit and the host's end of run call it.</summary>
		public static void Quit()
		{
			QuitRequested = true;
			PlayerPrefs.Save();
		}

		public static void SetLayerName(int layer, string name)
		{
			layerNames[layer] = name;
		}

		/// <summary>The colliders of the two layers neither touch nor hold each other, as the project's collision settings say.</summary>
		public static void IgnoreLayerCollision(int first, int second)
		{
			ignoredLayers[first] |= 1 << second;
			ignoredLayers[second] |= 1 << first;
		}

		/// <summary>Whether the colliders' layers meet.</summary>
		internal static bool LayersMeet(Collider first, Collider second)
		{
			return (ignoredLayers[first.gameObject.layer] & (1 << second.gameObject.layer)) == 0;
		}

		/// <summary>Adds a scene; its build index is the registration order.</summary>
		public static void RegisterScene(string name, Action builder)
		{
			sceneNames.Add(name);
			sceneBuilders.Add(builder);
		}

		public static void RegisterPrefab(string path, Func<GameObject> builder)
		{
			prefabBuilders[path] = builder;
		}

		/// <summary>Makes Input.GetKeyDown(key) true during the next frame.</summary>
		public static void Press(KeyCode key)
		{
			Input.pressed.Add(key);
		}

		/// <summary>Declares a contact between two colliders; it is sent at the next fixed step and lasts until parted or a side goes inactive.</summary>
		public static void Contact(Collider a, Collider b)
		{
			Pair(a, b).declared = true;
		}

		/// <summary>Ends a contact; a standing trigger contact sends OnTriggerExit to both sides.</summary>
		public static void Separate(Collider a, Collider b)
		{
			Touch touch;
			if (!contacts.TryGetValue(Key(a, b), out touch))
			{
				return;
			}
			contacts.Remove(Key(a, b));
			if (touch.entered && touch.trigger)
			{
				Deliver(touch.first, touch.second, "OnTriggerExit");
				Deliver(touch.second, touch.first, "OnTriggerExit");
			}
		}

		static long Key(Collider a, Collider b)
		{
			return a.id < b.id ? ((long)a.id << 32) + b.id : ((long)b.id << 32) + a.id;
		}

		/// <summary>The contact between two colliders, made if there is none.</summary>
		static Touch Pair(Collider a, Collider b)
		{
			Touch touch;
			if (!contacts.TryGetValue(Key(a, b), out touch))
			{
				touch = new Touch { first = a, second = b };
				contacts.Add(Key(a, b), touch);
			}
			return touch;
		}

		/// <summary>One frame: starts, fixed steps, Update, invokes, LateUpdate, visibility, then a requested scene load.</summary>
		public static void Step(float seconds)
		{
			objects.RemoveAll(gameObject => gameObject.destroyed);
			float scaled = Math.Min(seconds, Time.maximumDeltaTime) * Time.timeScale;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = scaled;
			Time.time += scaled;
			Input.down.Clear();
			Input.down.UnionWith(Input.pressed);
			Input.pressed.Clear();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.destroyed && behaviour.awoken && !behaviour.started && behaviour.isEnabled && behaviour.owner.activeInHierarchy)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			accumulator += scaled;
			while (accumulator >= Time.fixedDeltaTime - 1e-5f)
			{
				accumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				FixedStep();
			}
			Time.deltaTime = scaled;
			Broadcast("Update");
			RunInvokes();
			Broadcast("LateUpdate");
			UpdateVisibility();
			if (pendingLevel >= 0)
			{
				LoadScene(pendingLevel);
			}
		}

		/// <summary>A snapshot of every MonoBehaviour of the live objects, in creation order.</summary>
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Component component in gameObject.components)
				{
					if (component is MonoBehaviour)
					{
						behaviours.Add((MonoBehaviour)component);
					}
				}
			}
			return behaviours;
		}

		/// <summary>Sends a per-frame message to every started, enabled behaviour on an active object.</summary>
		static void Broadcast(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.destroyed && behaviour.started && behaviour.isEnabled && behaviour.owner.activeInHierarchy)
				{
					Send(behaviour, message);
				}
			}
		}

		/// <summary>Moves bodies, holds them out of solid ground, sends contacts, then FixedUpdate.</summary>
		static void FixedStep()
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!gameObject.destroyed && gameObject.activeInHierarchy)
				{
					foreach (Rigidbody body in gameObject.GetComponents<Rigidbody>())
					{
						if (body.Free)
						{
							body.Move(Time.fixedDeltaTime);
						}
					}
				}
			}
			List<Collider> live = Physics.LiveColliders();
			Physics.HoldBodies(live);
			FindContacts(live);
			SendContacts();
			Broadcast("FixedUpdate");
		}

		/// <summary>Marks the contacts of the pairs of colliders whose boxes overlap or touch, with a rigidbody on at least one side, not both under the same one and on layers that meet.</summary>
		static void FindContacts(List<Collider> live)
		{
			foreach (Touch touch in contacts.Values)
			{
				touch.seen = false;
			}
			// By the left side of the boxes, so that only boxes that reach each other along x are compared.
			int count = live.Count;
			Bounds[] boxes = new Bounds[count];
			Rigidbody[] bodies = new Rigidbody[count];
			float[] lefts = new float[count];
			int[] order = new int[count];
			for (int index = 0; index < count; index++)
			{
				boxes[index] = live[index].bounds;
				bodies[index] = live[index].Body;
				lefts[index] = boxes[index].center.x - boxes[index].size.x / 2f;
				order[index] = index;
			}
			Array.Sort(lefts, order);
			for (int first = 0; first < count; first++)
			{
				int one = order[first];
				float right = boxes[one].center.x + boxes[one].size.x / 2f + Physics.Touching;
				for (int second = first + 1; second < count && lefts[second] <= right; second++)
				{
					int other = order[second];
					if ((bodies[one] != null || bodies[other] != null) && bodies[one] != bodies[other] && LayersMeet(live[one], live[other]) && Physics.Meet(boxes[one], boxes[other]))
					{
						Pair(live[one], live[other]).seen = true;
					}
				}
			}
		}

		/// <summary>Ends the contacts whose sides parted (OnTriggerExit) or went inactive (no message), then sends Enter for new contacts and OnTriggerStay for standing trigger contacts.</summary>
		static void SendContacts()
		{
			foreach (KeyValuePair<long, Touch> pair in new List<KeyValuePair<long, Touch>>(contacts))
			{
				Touch touch = pair.Value;
				if (!touch.first.Live || !touch.second.Live)
				{
					contacts.Remove(pair.Key);
				}
				else if (!touch.seen && !touch.declared)
				{
					contacts.Remove(pair.Key);
					if (touch.entered && touch.trigger)
					{
						Deliver(touch.first, touch.second, "OnTriggerExit");
						Deliver(touch.second, touch.first, "OnTriggerExit");
					}
				}
			}
			List<Touch> standing = new List<Touch>(contacts.Values);
			foreach (Touch touch in standing)
			{
				if (touch.entered || !touch.first.Live || !touch.second.Live)
				{
					continue;
				}
				if (touch.first.attachedRigidbody == null && touch.second.attachedRigidbody == null)
				{
					// As in Unity, two colliders without a rigidbody send no contact messages.
					contacts.Remove(Key(touch.first, touch.second));
					continue;
				}
				touch.entered = true;
				touch.trigger = touch.first.isTrigger || touch.second.isTrigger;
				string message = touch.trigger ? "OnTriggerEnter" : "OnCollisionEnter";
				Deliver(touch.first, touch.second, message);
				Deliver(touch.second, touch.first, message);
			}
			foreach (Touch touch in standing)
			{
				if (touch.entered && touch.trigger && touch.first.Live && touch.second.Live)
				{
					Deliver(touch.first, touch.second, "OnTriggerStay");
					Deliver(touch.second, touch.first, "OnTriggerStay");
				}
			}
		}

		/// <summary>Sends a contact message about other to the behaviours of self's object and of its rigidbody's object.</summary>
		static void Deliver(Collider self, Collider other, string message)
		{
			List<GameObject> targets = new List<GameObject> { self.gameObject };
			Rigidbody body = self.destroyed ? null : self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject)
			{
				targets.Add(body.gameObject);
			}
			foreach (GameObject target in targets)
			{
				if (target.destroyed)
				{
					continue;
				}
				foreach (Component component in target.components.ToArray())
				{
					if (component is MonoBehaviour && !component.destroyed)
					{
						Send((MonoBehaviour)component, message, message == "OnCollisionEnter" ? new Collision(other) : other);
					}
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour behaviour, string method, float delay, float repeatRate)
		{
			invokes.Add(new Invocation { behaviour = behaviour, method = method, due = Time.time + delay, repeatRate = repeatRate, order = invokeCount++ });
		}

		/// <summary>Runs due invokes, earliest first; those made during this pass wait for the next frame.</summary>
		static void RunInvokes()
		{
			long passStart = invokeCount;
			while (true)
			{
				invokes.RemoveAll(invoke => invoke.behaviour.destroyed);
				Invocation next = null;
				foreach (Invocation invoke in invokes)
				{
					if (invoke.order < passStart && invoke.due <= Time.time && invoke.behaviour.owner.activeInHierarchy && (next == null || invoke.due < next.due))
					{
						next = invoke;
					}
				}
				if (next == null)
				{
					return;
				}
				if (next.repeatRate > 0f)
				{
					next.due += next.repeatRate;
				}
				else
				{
					invokes.Remove(next);
				}
				Send(next.behaviour, next.method);
			}
		}

		/// <summary>Sends OnBecameVisible/OnBecameInvisible where a renderer's visibility changed.</summary>
		static void UpdateVisibility()
		{
			Camera camera = Camera.Viewing();
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Renderer renderer in gameObject.GetComponents<Renderer>())
				{
					bool visible = renderer.SeenBy(camera);
					if (visible == renderer.wasVisible || gameObject.destroyed)
					{
						continue;
					}
					renderer.wasVisible = visible;
					foreach (Component component in gameObject.components.ToArray())
					{
						if (component is MonoBehaviour && !component.destroyed)
						{
							Send((MonoBehaviour)component, visible ? "OnBecameVisible" : "OnBecameInvisible");
						}
					}
				}
			}
		}

		/// <summary>Destroys the objects not kept, runs the scene's builder with Awake held back, then wakes everything.</summary>
		static void LoadScene(int index)
		{
			pendingLevel = -1;
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!gameObject.destroyed && gameObject.transform.parentTransform == null && !gameObject.kept)
				{
					DestroyNow(gameObject, false);
				}
			}
			objects.RemoveAll(gameObject => gameObject.destroyed);
			invokes.RemoveAll(invoke => invoke.behaviour.destroyed);
			levelIndex = index;
			Print("[scene] " + sceneNames[index]);
			holdDepth++;
			try
			{
				sceneBuilders[index]();
			}
			finally
			{
				holdDepth--;
			}
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!gameObject.destroyed && gameObject.transform.parentTransform == null)
				{
					Wake(gameObject);
				}
			}
		}

		/// <summary>The registered prefab for a path, built once as an asset; null when none is registered.</summary>
		internal static GameObject LoadPrefab(string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab))
			{
				return prefab;
			}
			Func<GameObject> builder;
			if (!prefabBuilders.TryGetValue(path, out builder))
			{
				return null;
			}
			prefabDepth++;
			try
			{
				prefab = builder();
			}
			finally
			{
				prefabDepth--;
			}
			prefabs[path] = prefab;
			return prefab;
		}

		internal static void Register(GameObject gameObject)
		{
			if (!gameObject.isAsset)
			{
				objects.Add(gameObject);
			}
		}

		/// <summary>Runs Awake then OnEnable on the components of an active live object and its active children, parent first, unless a scene builder holds them back.</summary>
		internal static void Wake(GameObject gameObject)
		{
			if (holdDepth == 0 && !gameObject.isAsset && !gameObject.destroyed && gameObject.activeInHierarchy)
			{
				WakeTree(gameObject);
			}
		}

		static void WakeTree(GameObject gameObject)
		{
			foreach (Component component in gameObject.components.ToArray())
			{
				if (component.destroyed || !gameObject.activeInHierarchy)
				{
					continue;
				}
				if (!component.awoken)
				{
					component.awoken = true;
					if (component is MonoBehaviour)
					{
						Send((MonoBehaviour)component, "Awake");
					}
				}
				if (component is MonoBehaviour)
				{
					MonoBehaviour behaviour = (MonoBehaviour)component;
					if (behaviour.isEnabled && !behaviour.enableSent && !behaviour.destroyed && gameObject.activeInHierarchy)
					{
						behaviour.enableSent = true;
						Send(behaviour, "OnEnable");
					}
				}
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				if (child.gameObject.activeFlag && !child.destroyed)
				{
					WakeTree(child.gameObject);
				}
			}
		}

		/// <summary>Sends OnDisable to every behaviour in the hierarchy that had OnEnable.</summary>
		static void Sleep(GameObject gameObject)
		{
			foreach (Component component in gameObject.components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					MonoBehaviour behaviour = (MonoBehaviour)component;
					if (behaviour.enableSent && !behaviour.destroyed)
					{
						behaviour.enableSent = false;
						Send(behaviour, "OnDisable");
					}
				}
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				Sleep(child.gameObject);
			}
		}

		/// <summary>Called when an object's activeInHierarchy changed.</summary>
		internal static void ActiveChanged(GameObject gameObject)
		{
			if (gameObject.activeInHierarchy)
			{
				Wake(gameObject);
			}
			else
			{
				Sleep(gameObject);
			}
		}

		/// <summary>Sends OnEnable or OnDisable after a behaviour's enabled flag changed.</summary>
		internal static void SendEnable(Behaviour behaviour, bool enabled)
		{
			if (behaviour is MonoBehaviour)
			{
				MonoBehaviour script = (MonoBehaviour)behaviour;
				if (script.enableSent != enabled)
				{
					script.enableSent = enabled;
					Send(script, enabled ? "OnEnable" : "OnDisable");
				}
			}
		}

		/// <summary>Calls a method by name (any access level, base classes too) with no argument or the given one; false if there is none.</summary>
		internal static bool Send(MonoBehaviour behaviour, string name, object argument = null)
		{
			Type type = behaviour.GetType();
			Dictionary<string, MethodInfo> typeMethods;
			if (!methods.TryGetValue(type, out typeMethods))
			{
				typeMethods = new Dictionary<string, MethodInfo>();
				methods[type] = typeMethods;
			}
			MethodInfo method;
			if (!typeMethods.TryGetValue(name, out method))
			{
				for (Type current = type; current != null && method == null; current = current.BaseType)
				{
					foreach (MethodInfo candidate in current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (candidate.Name == name && candidate.GetParameters().Length <= 1)
						{
							method = candidate;
							break;
						}
					}
				}
				typeMethods[name] = method;
			}
			if (method == null)
			{
				return false;
			}
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
			try
			{
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
			catch (Exception exception)
			{
				// Like Unity, an exception in a script is logged and the frame goes on.
				Print("[exception] " + type.Name + "." + name + ": " + exception.GetType().Name + ": " + exception.Message);
			}
			return true;
		}

		/// <summary>Destroys an object now; a GameObject takes its hierarchy along. notify sends OnDisable first.</summary>
		internal static void DestroyNow(Object target, bool notify)
		{
			if (target.destroyed)
			{
				return;
			}
			if (target is GameObject)
			{
				GameObject gameObject = (GameObject)target;
				if (notify && gameObject.activeInHierarchy)
				{
					Sleep(gameObject);
				}
				MarkDestroyed(gameObject);
				gameObject.transform.Attach(null);
			}
			else if (target is Component)
			{
				Component component = (Component)target;
				if (notify && component is MonoBehaviour)
				{
					MonoBehaviour behaviour = (MonoBehaviour)component;
					if (behaviour.enableSent)
					{
						behaviour.enableSent = false;
						Send(behaviour, "OnDisable");
					}
				}
				component.destroyed = true;
				component.owner.components.Remove(component);
			}
			else
			{
				target.destroyed = true;
			}
		}

		static void MarkDestroyed(GameObject gameObject)
		{
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components)
			{
				component.destroyed = true;
			}
			foreach (Transform child in gameObject.transform.children)
			{
				MarkDestroyed(child.gameObject);
			}
		}

		/// <summary>Instantiate: copies the hierarchy into the loaded scene, re-points references into it, then wakes the copy.</summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(source, null, copies);
			root.objectName = source.objectName + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component)
				{
					CopyFields(pair.Key, pair.Value, copies);
				}
			}
			root.transform.localPositionValue = source.transform.position;
			root.transform.localRotationValue = source.transform.rotation;
			Wake(root);
			return copies[original];
		}

		static GameObject CopyTree(GameObject source, GameObject parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.objectName, false);
			copy.activeFlag = source.activeFlag;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					copies[component] = copy.AttachNew(component.GetType());
				}
			}
			if (parent != null)
			{
				copy.transform.Attach(parent.transform);
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, copy, copies);
			}
			return copy;
		}

		/// <summary>Copies every instance field declared below Component (not [NonSerialized] ones).</summary>
		static void CopyFields(Object source, Object copy, Dictionary<Object, Object> copies)
		{
			for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!field.IsDefined(typeof(NonSerializedAttribute), false))
					{
						field.SetValue(copy, Remap(field.GetValue(source), copies));
					}
				}
			}
		}

		/// <summary>A reference into the copied hierarchy becomes its copy; arrays are copied element by element.</summary>
		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			if (value is Object)
			{
				Object engineObject = (Object)value;
				Object copy;
				return copies.TryGetValue(engineObject, out copy) ? copy : value;
			}
			if (value is Array)
			{
				Array array = (Array)value;
				Array copy = (Array)array.Clone();
				if (!array.GetType().GetElementType().IsValueType)
				{
					for (int index = 0; index < copy.Length; index++)
					{
						copy.SetValue(Remap(array.GetValue(index), copies), index);
					}
				}
				return copy;
			}
			return value;
		}
	}
}

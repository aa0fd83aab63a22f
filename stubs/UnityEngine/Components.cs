// A plain stand-in for the Unity engine (not Unity's code): the components, services and UI that the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity, centerOfMass;
		public bool isKinematic;
		public float gravityScale = 1;
	}

	public class Collider2D : Behaviour
	{
	}

	public struct JointMotor2D
	{
		public float motorSpeed;
	}

	public class WheelJoint2D : Component
	{
		public JointMotor2D motor;
	}

	public static class Physics2D
	{
		static HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore)
				ignored.Add(Pair(layer1, layer2));
			else
				ignored.Remove(Pair(layer1, layer2));
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored.Contains(Pair(layer1, layer2));
		static (int, int) Pair(int layer1, int layer2) => (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
	}

	public class Sprite : Object
	{
	}

	public class Material
	{
		public Color color = Color.white;

		public void SetColor(string name, Color value)
		{
			color = value;
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	// A perspective camera looking along z, with a 60 degree field of view on a 16:9 screen; its
	// rotation is not applied.
	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(found => found.GetComponent<Camera>()).FirstOrDefault();

		public Vector3 ViewportToWorldPoint(Vector3 point)
		{
			float halfHeight = point.z * MathF.Tan(MathF.PI / 6), halfWidth = halfHeight * 16 / 9;
			Vector3 at = transform.position;
			return new Vector3(at.x + (2 * point.x - 1) * halfWidth, at.y + (2 * point.y - 1) * halfHeight, at.z + point.z);
		}
	}

	// Loads the PNG files of the Resources folder shipped beside the build.
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new()
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = Path.GetFileName(path) } : null;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		// Ends the objects of the level that was loaded; the caller then makes the new level's objects.
		public static void LoadLevel(string name)
		{
			foreach (GameObject found in GameObject.all.ToArray())
				Object.Destroy(found);
			loadedLevelName = name;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}

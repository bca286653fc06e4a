// Stand-in for Unity's input, time, log, PlayerPrefs, WWW, 2D physics, audio, animation and rendering parts: no Unity here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { B, G, H, R, U, Space, UpArrow, LeftArrow, RightArrow }

	/// <summary>Keys and mouse as the test or example side sets them; pressed and released last one frame.</summary>
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
		public static void Release(KeyCode key) { held.Remove(key); up.Add(key); }
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		internal static void endFrame() { down.Clear(); up.Clear(); }
	}

	public static class Time
	{
		/// <summary>
		/// Always 0.02; Unity's deltaTime is the measured time of the last frame.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public static class Debug
	{
		/// <summary>
		/// Drops the message; Unity writes it to the console and the log.
		/// </summary>
		public static void Log(object message) { }
	}

	/// <summary>Stored values; Save writes them to the file named by PLAYERPREFS_FILE (default playerprefs.txt), read back at the first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string file => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		static Dictionary<string, object> load()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (File.Exists(file))
				foreach (string[] l in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
					values[Uri.UnescapeDataString(l[1])] = l[0] == "i" ? int.Parse(l[2]) : l[0] == "f" ? float.Parse(l[2], CultureInfo.InvariantCulture) : (object)Uri.UnescapeDataString(l[2]);
			return values;
		}

		static T get<T>(string key, T defaultValue) => load().TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => get(key, defaultValue);
		public static void SetInt(string key, int value) { load()[key] = value; }
		public static void SetFloat(string key, float value) { load()[key] = value; }
		public static void SetString(string key, string value) { load()[key] = value; }
		public static void DeleteAll() { load().Clear(); }

		public static void Save()
		{
			File.WriteAllLines(file, load().Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t"
				+ (p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : p.Value is string s ? Uri.EscapeDataString(s) : p.Value.ToString())));
		}
	}

	/// <summary>A real HTTP GET of its URL, through the proxy that http_proxy names at the time of the request.</summary>
	public class WWW
	{
		Task<(string, string)> request;

		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy) };
			var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
			request = Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage r = await client.GetAsync(url);
					string body = await r.Content.ReadAsStringAsync();
					return r.IsSuccessStatusCode ? (body, null) : ("", (int)r.StatusCode + " " + r.ReasonPhrase);
				}
				catch (Exception e) { return ("", e.Message); }
			});
		}

		internal void wait() { request.Wait(); }
		public bool isDone => request.IsCompleted;
		public string text => request.Result.Item1;
		public string error => request.Result.Item2;
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	/// <summary>Physics is not simulated: position and rotation are the Transform's; a force added changes velocity by force / mass times the step at the loop's next physics step.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		Vector2 force;
		public float angularVelocity;
		public float mass = 1;
		public Vector2 centerOfMass;
		public bool isKinematic;

		public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
		public float rotation { get => transform.eulerAngles.z; set => transform.rotation = Quaternion.Euler(0, 0, value); }
		public void MovePosition(Vector2 p) { position = p; }
		public void MoveRotation(float angle) { rotation = angle; }
		public void AddForce(Vector2 force) { this.force = new Vector2(this.force.x + force.x, this.force.y + force.y); }
		internal void step() { velocity = new Vector2(velocity.x + force.x / mass * Time.deltaTime, velocity.y + force.y / mass * Time.deltaTime); force = Vector2.zero; }
	}

	public class Rigidbody : Component
	{
		public Vector3 position => transform.position;
	}

	/// <summary>Touches the layers in the mask that the test side sets in touching.</summary>
	public class Collider2D : Behaviour
	{
		public int touching;
		public bool IsTouchingLayers(LayerMask layerMask) => (touching & layerMask.value) != 0;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius;
	}

	public class Collision2D { }

	public struct RaycastHit2D
	{
		public Transform transform;
	}

	public static class Physics2D
	{
		/// <summary>Only the zero-length cast: the collider whose object lies within half a unit of the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D c = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider2D>())
				.FirstOrDefault(k => Vector2.Distance(k.transform.position, origin) <= 0.5f);
			return new RaycastHit2D { transform = c?.transform };
		}
	}

	public struct JointMotor2D
	{
		public float motorSpeed;
		public float maxMotorTorque;
	}

	public struct JointSuspension2D { }

	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
	}

	public class HingeJoint2D : Joint2D
	{
		public bool useMotor;
	}

	public class SpringJoint2D : Joint2D { }

	public class WheelJoint2D : Joint2D
	{
		public bool useMotor;
		JointMotor2D jointMotor;
		/// <summary>Setting a motor turns it on.</summary>
		public JointMotor2D motor { get => jointMotor; set { jointMotor = value; useMotor = true; } }
	}

	public class WheelCollider : Component
	{
		public float motorTorque;
		/// <summary>
		/// Never updated here; Unity computes rpm from the wheel's spin.
		/// </summary>
		public float rpm;
		public void GetWorldPose(out Vector3 pos, out Quaternion quat) { pos = transform.position; quat = transform.rotation; }
	}

	public class Camera : Behaviour
	{
		public float depth;
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		/// <summary>
		/// Returns the point unchanged; Unity maps screen pixels to world space through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public class ParticleSystem : Component
	{
		public int plays, emitted;
		public bool emissionOn = true;
		public struct EmissionModule
		{
			internal ParticleSystem system;
			public bool enabled { get => system.emissionOn; set => system.emissionOn = value; }
		}
		public EmissionModule emission => new EmissionModule { system = this };
		public bool enableEmission { get => emissionOn; set => emissionOn = value; }
		/// <summary>
		/// Only counts calls; no particles are simulated, unlike in Unity.
		/// </summary>
		public void Play() { plays++; }
		public void Emit(int count) { emitted += count; }
	}

	public class AudioClip
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public AudioClip clip;
		public bool isPlaying;
		public int plays;
		/// <summary>
		/// isPlaying stays true until Stop; in Unity it turns false once the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; plays++; }
		/// <summary>
		/// Counts a play and ignores the clip argument; Unity plays the given clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { plays++; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public List<string> triggers = new List<string>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class AnimationCurve
	{
		/// <summary>
		/// Ignores its arguments and returns a curve with no keys, unlike Unity's linear curve.
		/// </summary>
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) => new AnimationCurve();
	}

	public class Material
	{
		public Color color;
	}

	public class Renderer : Behaviour
	{
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() => level;
	}
}

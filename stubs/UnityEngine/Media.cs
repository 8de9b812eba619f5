// Stand-in for the engine's assets, sound and loading: Texture, Texture2D, Sprite, AudioClip,
// AudioSource, WWW (a real GET), AsyncOperation, WaitForSeconds and SceneManager. Sound is printed.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>The undecoded bytes of the image.</summary>
		public readonly byte[] data;

		public Texture2D(string name, byte[] data)
		{
			this.name = name;
			this.data = data;
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		/// <summary>A blank clip of the given length in seconds.</summary>
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>
	/// Plays a clip: it advances with the frames and stops at its length. What it plays is printed.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float time;
		public bool playOnAwake = true;

		public bool isPlaying { get; private set; }

		void Awake()
		{
			if (playOnAwake && clip != null)
				Play();
		}

		void Update()
		{
			if (!isPlaying)
				return;
			time += Time.unscaledDeltaTime;
			if (clip == null || time >= clip.length)
				Stop();
		}

		public void Play()
		{
			isPlaying = true;
			Host.print("music", (clip == null ? "no clip" : clip.name) + " at volume " + volume);
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void Stop()
		{
			isPlaying = false;
			time = 0f;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Host.print("sound", (clip == null ? "no clip" : clip.name) + " at volume " + volume);
		}
	}

	/// <summary>
	/// A GET of an http, https or file URL, done in the background.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> request;
		readonly string url;

		public WWW(string url)
		{
			this.url = url;
			request = get(url);
		}

		static async Task<byte[]> get(string url)
		{
			Uri uri = new Uri(url);
			if (uri.IsFile)
				return await File.ReadAllBytesAsync(uri.LocalPath);
			return await client.GetByteArrayAsync(uri);
		}

		public bool isDone { get { return request.IsCompleted; } }

		public string error
		{
			get { return request.IsFaulted ? request.Exception.GetBaseException().Message : null; }
		}

		public string text { get { return Encoding.UTF8.GetString(request.Result); } }

		public Texture2D texture { get { return new Texture2D(Path.GetFileName(new Uri(url).LocalPath), request.Result); } }
	}

	public class AsyncOperation
	{
		internal string sceneName;

		public bool allowSceneActivation { get; set; } = true;

		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Loads a scene that the host registered: the objects of the current scene go at the start
	/// of the next frame, and the new scene is built.
	/// </summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.requestScene(sceneName);
		}

		/// <summary>The scene is switched in once allowSceneActivation is true.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation load = new AsyncOperation { sceneName = sceneName };
			Host.sceneLoads.Add(load);
			return load;
		}
	}
}

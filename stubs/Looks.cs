// Stand-in for the game engine's looks and sound (UnityEngine), not the engine itself: no renderer
// and no audio, only what the scripts set and read. An AudioSource keeps the clips it was asked
// to play for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material[] slots = new Material[1];

		// Made on first read.
		public Material material {
			get {
				if (slots[0] == null)
					slots[0] = new Material();
				return slots[0];
			}
			set { slots[0] = value; }
		}

		public Material sharedMaterial {
			get { return slots[0]; }
			set { slots[0] = value; }
		}

		// Get returns a copy and set stores a copy.
		public Material[] materials {
			get { return (Material[])slots.Clone(); }
			set { slots = (Material[])value.Clone(); }
		}

		internal override Component Clone() {
			Renderer copy = (Renderer)base.Clone();
			copy.slots = (Material[])slots.Clone();
			return copy;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
	}

	public class GUILayer : Behaviour
	{
	}

	public class Light : Behaviour
	{
	}

	public class Font : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		public List<AudioClip> played = new List<AudioClip>();

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			played.Add(clip);
		}

		internal override Component Clone() {
			AudioSource copy = (AudioSource)base.Clone();
			copy.played = new List<AudioClip>();
			return copy;
		}
	}
}

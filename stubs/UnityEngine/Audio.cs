// Stand-in for Unity's audio: AudioClip, AudioSource (the speaker: it prints each clip it starts
// and plays it for its length on unscaled time), AudioListener, and Resources, which loads the WAV
// clips under Resources/ beside the program.
using System;
using System.IO;
using System.Linq;
using NAudio.Wave;

namespace UnityEngine {

	public class AudioClip : Object {

		public float length;
	}

	public class AudioSource : Component {

		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float spatialBlend;
		bool playing;
		float startTime;

		public bool isPlaying {
			get { return playing && clip != null && (loop || Time.unscaledTime - startTime < clip.length); }
		}

		public void Play () {
			if (clip) {
				playing = true;
				startTime = Time.unscaledTime;
				Say (clip, loop);
			}
		}

		public void Stop () {
			playing = false;
		}

		public void PlayOneShot (AudioClip oneShot) {
			Say (oneShot, false);
		}

		void Say (AudioClip played, bool looping) {
			bool muted = mute || AudioListener.volume == 0;
			Console.WriteLine (gameObject.name + " plays " + played.name + (looping ? " (loop)" : "") + (muted ? " (muted)" : ""));
		}
	}

	public class AudioListener {

		public static float volume = 1;
	}

	public static class Resources {

		public static Object[] LoadAll (string path) {
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists (folder)) {
				return new Object[0];
			}
			return Directory.GetFiles (folder, "*.wav").OrderBy (f => f).Select (Load).ToArray ();
		}

		static Object Load (string file) {
			using (WaveFileReader reader = new WaveFileReader (file)) {
				return new AudioClip { name = Path.GetFileNameWithoutExtension (file), length = (float) reader.TotalTime.TotalSeconds };
			}
		}
	}
}

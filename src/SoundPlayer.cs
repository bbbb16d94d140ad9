/*
 * Loads every clip under Resources/Sounds into a dictionary keyed by name on Awake, and plays the
 * clips through a one-shot source and a single looping source. Callers pass a clip only as a name
 * key: the loaded clip with that name is what plays, and a name that was not loaded is logged
 * instead.
 */
using UnityEngine;
using System.Collections.Generic;
	 
[RequireComponent (typeof (AudioSource))]

public class SoundPlayer : MonoBehaviour {

	public static SoundPlayer Instance; 

	public AudioSource oneShotSoundsSource;
	public AudioSource loopSoundSource;

	public AudioSource[] sources;

	private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();

	bool isSoundMuted;

	void Awake () {
		Instance = this;
		GetAllSounds ();
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void GetAllSounds () {
		Object[] soundObjects = Resources.LoadAll("Sounds");
		if (soundObjects.Length > 0)
		{
			foreach (Object soundObject in soundObjects)
			{
				// Each asset there must be an AudioClip with a unique name, because otherwise the
				// cast or Dictionary.Add throws.
				AudioClip clip = (AudioClip)soundObject;
				sounds.Add(clip.name, clip);
			}
		} else {
			Debug.LogWarning ("Can't find sounds in dir _assets/Resources/Sounds_!");
		}
	}

	public void PlaySound (AudioClip clip) {
		
		if (clip) {
			if (sounds.ContainsKey(clip.name)) {
				oneShotSoundsSource.PlayOneShot (sounds[clip.name]);
			} else {
				Debug.LogWarning ("Can't find audioclip with name : " + clip.name);
			}
		} else {
			Debug.LogWarning ("Audioclip not attached to script");
		}
		
	}

	public void PlayLoopSound (AudioClip clip) {
		if (clip) {
			if (sounds.ContainsKey(clip.name)) {
				// A loop that is already running is left as it is, so switching clips needs
				// StopLoopSound first.
				if (!loopSoundSource.isPlaying) {
					loopSoundSource.clip = sounds[clip.name];
					loopSoundSource.loop = true;
					loopSoundSource.Play ();
				}
			} else {
				Debug.LogWarning ("Can't find audioclip with name : " + clip.name);
			}
		} else {
			Debug.LogWarning ("Audioclip not attached to script");
		}

	}

	public void StopLoopSound () {
		loopSoundSource.Stop ();
		loopSoundSource.loop = false;
		loopSoundSource.clip = null;
	}

	public void MuteSounds (bool flag) {
		// Only the sources in the sources array are muted.
		foreach (AudioSource source in sources) {
			source.mute = flag;
		}
	}
}

using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class MusicPlayer : MonoBehaviour {
	
	public static MusicPlayer Instance;
	
	//list of track played by audio source
	public AudioClip[] playlist;
	public MusicPlayerMode musicPlayerMode = MusicPlayerMode.NormalPlay;
	public bool dontDestroy;

	private AudioSource audioSource;

	//check last track ID
	int lastTrackID;
	//random track ID
	int randomTrackID;
	bool canPlay = true;

	void Awake () {
		//Dont destroy
		if (dontDestroy) {
			// The first instance survives scene loads and any later copy destroys itself.
			if (Instance != null) {
				Destroy (gameObject);
			} else {
				Instance = this;
				DontDestroyOnLoad (this);
			}
		} else {
			Instance = this;
		}
	}

	void Start () {
		audioSource = GetComponent <AudioSource> ();
		//move song to root
		transform.parent = null;
		
		//check if array is not empty
		if (isEmpty ()) {
			// With an empty playlist Update never plays, which avoids indexing an empty array.
			canPlay = false;
		}
	}
	
	void Update () {

		// Runs every frame; a new track starts only once the source has stopped.
		if (canPlay) {
			switch (musicPlayerMode) {
			case MusicPlayerMode.NormalPlay:
				NormalPlay();
				break;
			case MusicPlayerMode.RandomPlay:
				RandomPlay();
				break;
			}
		}
	}
	
	//play tack in random order
	void RandomPlay () {
		//take random track from playlist
		randomTrackID = Random.Range (0, playlist.Length);
		
		//lastTrack & randomTrack never should be equal
		if (randomTrackID == lastTrackID) {
			//if random track and last track equal, return new random track
			randomTrackID = Random.Range (0, playlist.Length);
			// The second draw may still match.
		}
		
		//play track, if music not playing
		if (!audioSource.isPlaying) {	
			lastTrackID = randomTrackID;
			PlayNewTrack (randomTrackID);	
		}
		
	}
	
	//play tracks in normal order
	void NormalPlay () {
		//play track, if track not playing
		if (!audioSource.isPlaying) {	
			//increment last track at 1
			lastTrackID ++;
			
			//if last track == array length - 1 than replay first track
			if (lastTrackID == playlist.Length) {
				lastTrackID = 0;
			}
			
			PlayNewTrack (lastTrackID);	
		}
	}
	
	void PlayNewTrack (int trackID) {
		audioSource.clip = playlist [trackID];
		audioSource.Play ();
	}

	void StopPlay () {
		audioSource.mute = true;
	}

	void StartPlay () {
		audioSource.mute = false;
	}
	
	bool isEmpty () {
		// A null playlist throws here rather than counting as empty.
		if (playlist.Length > 0) {
			return false;
		} else {
			return true;
		}
	}
}

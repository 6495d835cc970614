/*
 * Plays sounds by name from Resources/Sounds. Each effect gets its own child GameObject and
 * AudioSource, destroyed after the clip's length unless it loops, while one looping AudioSource on
 * the manager carries the background music. The manager survives scene loads and is created on
 * first use of INSTANCE, with Awake filling the static field. Effects start muted when
 * Profile.soundEnable is off, and music is not started when Profile.musicEnable is off.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour {
	private static AudioManager _INSTANCE;
	public static AudioManager INSTANCE {
		get {
			if (_INSTANCE == null) {
				// AddComponent runs Awake at once, which sets _INSTANCE, so the getter returns the
				// new manager.
				new GameObject("AudioManager").AddComponent<AudioManager>();
			}
			return _INSTANCE;
		}
	}

	//the background music
	public AudioSource audioMgr;

	void Awake() {
		_INSTANCE = this;
		DontDestroyOnLoad(gameObject);
		audioMgr = gameObject.AddComponent<AudioSource>();
		audioMgr.loop = true;
	}

	public AudioSource Play(string name) {
		return Play(name, transform.position, 1f, 1f, false);
	}

	public AudioSource Play(string name, Vector3 pos, bool loop) {
		return Play(name, pos, 1f, 1f, loop);
	}

	public AudioSource Play(string name, Vector3 pos, float volume) {
		return Play(name, pos, volume, 1f, false);
	}

	public AudioSource Play(string name, Vector3 pos, float volume, bool loop) {
		return Play(name, pos, volume, 1f, loop);
	}

	public AudioSource Play(string name, Vector3 pos, float volume, float pitch) {
		return Play(name, pos, volume, pitch, false);
	}

	public AudioSource Play(string name, Vector3 pos, float volume, float pitch, bool loop) {
		AudioClip clip = Resources.Load("Sounds/" + name, typeof(AudioClip)) as AudioClip;
		GameObject go = new GameObject("Audio: " + name);
		// As a child of the manager, the sound also survives a scene load.
		go.transform.parent = transform;
		go.transform.position = pos;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;
		source.loop = loop;
		// Read only at start; changing the setting later leaves sounds already playing as they
		// are.
		source.mute = !Profile.soundEnable;
		source.Play();
		// A looping sound is kept until someone destroys it; the returned source is the caller's
		// handle to it.
		if (!loop) {
			Destroy(go, clip.length);
		}
		return source;
	}

	public void PlayDelay(string name, float delay) {
		StartCoroutine(DoPlayDelay(name, delay));
	}

	IEnumerator DoPlayDelay(string name, float delay) {
		yield return new WaitForSeconds(delay);
		Play(name);
	}

	public void PlayBG(string name) {
		if (!Profile.musicEnable) {
			return;
		}
		// Replaces whatever music was playing.
		audioMgr.clip = Resources.Load("Sounds/" + name, typeof(AudioClip)) as AudioClip;
		audioMgr.Play();
	}

	public void StopBG() {
		audioMgr.Stop();
	}
}

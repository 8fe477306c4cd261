/*
 * Adds an AudioSource to an object that survives scene loads, loops SoundClip, and exposes it as
 * static SoundSource for the settings toggle.
 */
using UnityEngine;

public class sounds : MonoBehaviour
{
	public AudioClip SoundClip;
	public static AudioSource SoundSource;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);	
	}
	void Start () 
	{
		SoundSource = gameObject.AddComponent<AudioSource>();
		SoundSource.Stop();
		SoundSource.clip = SoundClip;
		SoundSource.PlayDelayed(0.5f);
		SoundSource.Play();
		SoundSource.loop = true;
	}
	
	void Update () 
	{
		
	}
}

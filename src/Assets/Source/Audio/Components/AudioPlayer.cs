/*
 * Plays background music for menus or races, picking clips at random. Each frame, Update runs
 * playTrack, which starts, pauses or follows the source according to the play flag, then
 * controlPlayBack, which applies the music volume and mirrors playback time into the inspector.
 * The IsCurrentlyPlaying setter triggers track changes: when the source stops on its own, the
 * property flips to false and shuffleTrack loads a new random clip for the next frame to start.
 */
using UnityEngine;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.DataControl.AudioData;
using Assets.Source.Utilities;

namespace Assets.Source.Audio.Components
{
	[RequireComponent(typeof(AudioSource))]
	public class AudioPlayer : CustomMono
	{
		public enum PLAYER_TYPE{MENU_GARAGE,RACE}

		public PLAYER_TYPE playerType;
		
		[Header("Controls")]
		public bool play;
		[ShowOnly]
		public float playBackCurrentTime;
		[ShowOnly]
		public float playBackLength;

		private AudioSource audioSource;
		private AudioClip[] audioClips;
		private AudioClip currentAudioClip;

		private bool _isCurrentlyPlaying;

		/// <summary>
		/// Only a real change of value reshuffles; playTrack writes the backing field directly when
		/// it starts or pauses, so those moves do not swap the clip.
		/// </summary>
		private bool IsCurrentlyPlaying{get{return _isCurrentlyPlaying;}set
			{
				if(_isCurrentlyPlaying != value)
				{
					_isCurrentlyPlaying = value;
					shuffleTrack();
				}
			}}
		
		public void Awake()
		{
			initializeCustomMono();
		}

		public void Start()
		{
			initializePlayer();
			
			currentAudioClip = getRandomClip(audioClips);
			
			audioSource.clip = currentAudioClip;



		}

		
		public void Update()
		{
			playTrack();
			controlPlayBack();
		}
		
		public void controlPlayBack()
		{
			if(audioSource != null)
			{
				audioSource.volume = SettingsDataContainer.instance.musicVolume;
				
				playBackCurrentTime = IsCurrentlyPlaying ? audioSource.time : 0f;
				
				if(audioSource.clip != null)
				{
					playBackLength = IsCurrentlyPlaying ? audioSource.clip.length : 0f;
				}
			}
			
		}
		
		public AudioClip getRandomClip(AudioClip[] audioClips)
		{
			// The int form of Range excludes its upper bound, so three clips give index 0, 1 or 2;
			// an empty array throws.
			return audioClips[Random.Range(0,audioClips.Length)];
		}
		
		private void initializePlayer()
		{
			audioSource = GetComponent<AudioSource>();
			
			if(audioSource == null)
				Debug.LogError("Audio Source component on the game object is null");
			
			audioSource.volume = SettingsDataContainer.instance.musicVolume;
			
			if(AudioDataContainer.instance.menuMusicClips.Length == 0)
				Debug.LogError("Menu music array is null");
			
			if(AudioDataContainer.instance.raceMusicClips.Length == 0)
				Debug.LogError("Race music array is null");
			
			if(playerType == PLAYER_TYPE.MENU_GARAGE)
				audioClips = AudioDataContainer.instance.menuMusicClips;
			
			if(playerType == PLAYER_TYPE.RACE)
				audioClips = AudioDataContainer.instance.raceMusicClips;
			
			audioSource.playOnAwake = play;


		}
		
		private void playTrack()
		{
			if(audioSource != null)
			{
				if(play==true)
				{
					if(IsCurrentlyPlaying == false)
					{
						_isCurrentlyPlaying = true;
						audioSource.Play();
					}
					
					
					// When a clip ends, isPlaying turns false and the setter reshuffles; on the
					// next frame the check above calls Play on the new clip.
					IsCurrentlyPlaying = audioSource.isPlaying;
				}
				else
				{
						if(IsCurrentlyPlaying == true)
						{
							// This pauses rather than stops, and writes the backing field rather
							// than the property, so setting play back to true resumes the same
							// clip.
							_isCurrentlyPlaying = false;
						
						    audioSource.Pause();
						}
				
			   }
			}
		}
		
		private void shuffleTrack()
		{
			audioSource.Stop();

			currentAudioClip = getRandomClip(audioClips);
			
			audioSource.clip = currentAudioClip; 
		}
		
		
	}
}

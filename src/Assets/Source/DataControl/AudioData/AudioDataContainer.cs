/*
 * A ScriptableObject asset holding the music and sound clips; instance is set only when
 * initializeContainer is called, and getCrashSound returns a random clip from crashSounds.
 */
using UnityEngine;
using Assets.Source.DataControl.Base;
using Assets.Source.Utilities;

namespace Assets.Source.DataControl.AudioData
{
	public class AudioDataContainer : BaseDataContainer
	{
		[Header("Music")]
		public AudioClip[] menuMusicClips;
		public AudioClip[] raceMusicClips;
		
		[Header("Sounds")]
	
		public AudioClip purchaseSound;
		public AudioClip buttonClickSound;
		public AudioClip upgradeClickSound;
		public AudioClip engineSound;
		public AudioClip[] crashSounds;
		public AudioClip hitSound;
		public AudioClip gearShiftSound;
		public AudioClip skidSound;


		public static AudioDataContainer instance;
		
		public AudioClip getCrashSound()
		{
			// The index runs from 0 to Length minus 1, so an empty crashSounds array throws.
			return crashSounds[Random.Range(0,crashSounds.Length)];
		}
		
		public override void initializeContainer ()
		{
			instance = this;
		}
	}
}

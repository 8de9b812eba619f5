/*
 * Plays the short interface sounds (click, purchase, upgrade) from one AudioSource and exposes
 * itself through a static instance. Awake registers the instance, and Start caches the source and
 * copies the three clips from AudioDataContainer. Each play method sets the clip, fires it with
 * PlayOneShot and refreshes the volume from the effects setting.
 */
using UnityEngine;
using Assets.Source.DataControl.AudioData;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.Utilities;

namespace Assets.Source.Audio.Components
{
	[RequireComponent(typeof(AudioSource))]
	public class AudioObject : CustomMono
	{
		public static AudioObject instance;

		private AudioClip clickSoundClip;
		private AudioClip purchaseSoundClip;
		private AudioClip upgradeSoundClip;

		private AudioSource source;

		public void Awake()
		{
			// A later AudioObject's Awake replaces this reference.
			instance = this;
			initializeCustomMono();
		}

		public void Start()
		{
			initializeAudioObject();
		}

		public void playPurchaseSound()
		{
			// The assignment inside the call sets source.clip and passes that same clip to
			// PlayOneShot.
			source.PlayOneShot(source.clip = purchaseSoundClip);
			source.volume = SettingsDataContainer.instance.soundEffectsVolume;                                               //adjust

			
		}

		public void playUpgradeSound()
		{
			source.PlayOneShot(source.clip = upgradeSoundClip);
			source.volume = SettingsDataContainer.instance.soundEffectsVolume;                                               //adjust
		}

		public void playClickSound()
		{
			source.PlayOneShot(source.clip = clickSoundClip);
			source.volume = SettingsDataContainer.instance.soundEffectsVolume;                                               //adjust
		}

		private void initializeAudioObject()
		{
			source = cGameObject.GetComponent<AudioSource>();

            source.volume = SettingsDataContainer.instance.soundEffectsVolume;

			purchaseSoundClip = AudioDataContainer.instance.purchaseSound;
			clickSoundClip = AudioDataContainer.instance.buttonClickSound;
			upgradeSoundClip = AudioDataContainer.instance.upgradeClickSound;
		}
	}
}

using UnityEngine;

namespace AlneZo
{
	/// <summary>
	/// Sound effects and music. Muting the sound and turning the music off are two settings kept
	/// in PlayerPrefs; the music plays on AudioSource, the countdown clock on ClockAudioSource.
	/// </summary>
	public class SoundManager : MonoBehaviour
	{
		public static SoundManager Instance;

		private const string MUTED = "MUTED";
		private const string MUSIC_OFF = "MUSIC_OFF";
		private const float LOWERED_VOLUME = 0.3f;

		public AudioSource AudioSource;
		public AudioSource ClockAudioSource;

		public AudioClip button;
		public AudioClip PlayerTap;
		public AudioClip PlayerGameover;

		void Awake()
		{
			Instance = this;
		}

		void Start()
		{
			AudioSource.mute = IsMusicOff();
		}

		public void PlaySound(AudioClip clip, bool isOneShot, float volume = 1f)
		{
			if (IsMuted())
			{
				return;
			}
			if (isOneShot)
			{
				AudioSource.PlayOneShot(clip, volume);
			}
			else
			{
				AudioSource.clip = clip;
				AudioSource.Play();
			}
		}

		public void ToggleMute()
		{
			PlayerPrefs.SetInt(MUTED, IsMuted() ? 0 : 1);
		}

		public bool IsMuted()
		{
			return PlayerPrefs.GetInt(MUTED, 0) == 1;
		}

		public void ToggleMusic()
		{
			PlayerPrefs.SetInt(MUSIC_OFF, IsMusicOff() ? 0 : 1);
			AudioSource.mute = IsMusicOff();
		}

		public bool IsMusicOff()
		{
			return PlayerPrefs.GetInt(MUSIC_OFF, 0) == 1;
		}

		/// <summary>
		/// True lowers both sources while a screen covers the game; false puts them back to full.
		/// </summary>
		public void SetMixer(bool isLowered)
		{
			AudioSource.volume = isLowered ? LOWERED_VOLUME : 1f;
			ClockAudioSource.volume = isLowered ? LOWERED_VOLUME : 1f;
		}

		public void StopClockSound()
		{
			ClockAudioSource.Stop();
		}
	}
}

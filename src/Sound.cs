using System.IO;
using System.Media;

//=========================================================
// class Sound - a wave resource played through SoundPlayer
//
public class Sound
{
	public enum PlaySoundType { Async }

	private SoundPlayer player;

	public Sound(Stream wave)
	{
		player = new SoundPlayer(wave);
		player.Load();
	}

	// SoundPlayer.Play returns at once and plays on its own thread, so the animation thread
	// never waits for a sound.
	public void Play()
	{
		player.Play();
	}

	public void Play(PlaySoundType type)
	{
		Play();
	}
}

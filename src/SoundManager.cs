/*
 * Plays the game's music: the lobby music loops from the manager's creation until StopLobby.
 * Found or created on first access, like GameManager. No clip is shipped, so the source is silent.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	private static SoundManager s_Instance = null;
	public static SoundManager instance
	{
		get
		{
			if (s_Instance == null)
				s_Instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;

			if (s_Instance == null)
				s_Instance = new GameObject("SoundManager").AddComponent(typeof(SoundManager)) as SoundManager;

			return s_Instance;
		}
	}

	private AudioSource m_audioLobby;

	void Awake()
	{
		DontDestroyOnLoad(this);

		m_audioLobby = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		m_audioLobby.loop = true;
		m_audioLobby.Play();
	}

	public void StopLobby()
	{
		m_audioLobby.Stop();
	}
}

/*
 * Plays background tracks and a success effect through the single AudioSource fetched in Awake.
 * Each Play method swaps the clip and restarts playback, and does nothing while DEF.gSound is 0.
 * Stop and Play act on the loaded clip and ignore that setting.
 */
#region Using

using UnityEngine;

#endregion Using

public class MySound : MonoBehaviour {

	#region var
	
	public AudioClip 	m_SoundBG_Intro;
	public AudioClip 	m_SoundBG_Main;
	public AudioClip 	m_SoundBG_Stage;
	public AudioClip 	m_SoundBG_Dungeon;
	public AudioClip 	m_SoundEffect_Success;
	public AudioSource 	m_SoundMusic;

	#endregion

	#region funcMonoBehaviour

	private void Awake()
	{
		m_SoundMusic		= GetComponent<AudioSource>();
	}
	#endregion

	#region funcPublic

	public void PlayBG_Intro()
	{
		if( DEF.gSound == 0 ) return;
		m_SoundMusic.clip = m_SoundBG_Intro;
		m_SoundMusic.Play();
	}
	public void PlayBG_Main()
	{
		if( DEF.gSound == 0 ) return;
		m_SoundMusic.clip = m_SoundBG_Main;
		m_SoundMusic.Play();
		// Loop is set only by Main and Stage and never cleared here, so clips played afterwards on
		// this source also loop.
		m_SoundMusic.loop = true;
	}
	public void PlayBG_Stage()
	{
		if( DEF.gSound == 0 ) return;
		m_SoundMusic.clip = m_SoundBG_Stage;
		m_SoundMusic.Play();
		m_SoundMusic.loop = true;
	}
	public void PlayBG_Dungeon()
	{
		if( DEF.gSound == 0 ) return;
		m_SoundMusic.clip = m_SoundBG_Dungeon;
		m_SoundMusic.Play();
	}
	public void PlayEffect_Success()
	{
		if( DEF.gSound == 0 ) return;
		m_SoundMusic.clip = m_SoundEffect_Success;
		m_SoundMusic.Play();
	}
	public void Stop()
	{
		m_SoundMusic.Stop();
	}
	public void Play()
	{
		m_SoundMusic.Play();
	}
	#endregion
}

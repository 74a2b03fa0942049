/*
 * Plays the background track for the current level from levelsSound.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
	private GUIScript guiScript;
    private ScoreScript score;
    private int trackNr;
	
	public AudioClip[] levelsSound = new AudioClip[20];

	void Start()
    {
        guiScript = GameObject.Find("_GUI").GetComponent<GUIScript>();
        score = GameObject.Find("_ScoreObj").GetComponent<ScoreScript>();
        ChangeTrack();
	}
	
	public void ChangeTrack()
    {
        // Level 1 maps to index 0. The comparison keeps an already playing matching clip from
        // restarting when ChangeTrack is called again.
        if (audio.clip != levelsSound[score.levelNr-1])
        {
            audio.Stop();
            audio.clip = levelsSound[score.levelNr-1];
            audio.Play();
        }
	}
}

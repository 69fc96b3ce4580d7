/*
 * Start-up step that plays a fullscreen video, cancelled by any input, stores a played flag in
 * PlayerPrefs and then loads the Sync level asynchronously.
 */
using UnityEngine;

public class PlayMovie : MonoBehaviour 
{
	
	const string VIDEO_FULL_NAME = "m1-3.mp4";
	
	const string NEXT_LEVEL_NAME = "Sync";
	
	readonly string PLAYED_FLAG = "pmed";
	
	
	void Start () 
	{
		bool isPlayed = PlayerPrefs.GetInt(PLAYED_FLAG,0)>0;

		isPlayed = false;

		if (isPlayed) 
		{
			Application.LoadLevel( NEXT_LEVEL_NAME);
		} 
		else
		{
			// flag the menu that we played the movie for next time
			PlayerPrefs.SetInt (PLAYED_FLAG, 1);
			
			Handheld.PlayFullScreenMovie(VIDEO_FULL_NAME,Color.black, FullScreenMovieControlMode.CancelOnInput); 
			
			Application.LoadLevelAsync (NEXT_LEVEL_NAME);
		}
	}
}

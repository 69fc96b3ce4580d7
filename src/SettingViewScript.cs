/*
 * Start loads the saved background volume into the slider, using 1 when nothing is saved and
 * raising 0 or less to 0.01. It also wires the change-user button to the exit view. SetAudioVolumn
 * copies the slider value into GameCache and re-enables a disabled AudioSource when the volume is
 * positive and audio is on. It saves the value only when that AudioSource exists.
 */
using UnityEngine;

using com.think.data.cache;

public class SettingViewScript : SceneViewer {

	public UISlider mslider;
	public GameObject mBtnChangeUser;
	void Start(){
		float value = PlayerPrefs.GetFloat (GameCache.AUDIO_BGVOLUME, 1);
		if (value <= 0)
			value = 0.01f;
		mslider.sliderValue =  value;
		UIEventListener.Get (mBtnChangeUser).onClick = delegate {
			SceneManager.Instance.LoadExitView(true);
		};
	}

	private void SetAudioVolumn(){
		GameCache.audioBgVolume = mslider.sliderValue;
		AudioSource aS = SceneManager.Instance.GetComponent<AudioSource> ();
		if (aS) {
			if (GameCache.audioBgVolume > 0 && GameCache.playAduio && !aS.enabled){
				aS.enabled = true;
			}
			aS.volume =  GameCache.audioBgVolume;
			PlayerPrefs.SetFloat(GameCache.AUDIO_BGVOLUME,GameCache.audioBgVolume);
		}
	}
}

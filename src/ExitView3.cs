/*
 * Exit dialog without rewards: setExitConfig chooses an adviser and tip from the config and the
 * sign-in count, and OnExit reports the exit and quits; IsExitDialog is true from start until
 * OnBack.
 */
using LitJson;
using UnityEngine;

public class ExitView3 : SceneViewer
{
	public UITexture textureAdviser;
	public UILabel labelAdviserName;
	public UILabel labelDesc;
	
	protected override void _OnStart ()
	{
		base._OnStart ();
		SceneManager.IsExitDialog = true;
	}
	
	public void setExitConfig (ExitAdviserTipConfig exitConfig, int qianDaoCount)
	{
		if (textureAdviser != null) {
			// Exceptions, such as from an empty list, are swallowed, leaving earlier labels set.
			try {
				if (exitConfig != null) {
					var exitConfigs = exitConfig.adviserTipConfigs;
					var adviserTipConfig = exitConfigs [0];
					// Takes the first adviser whose threshold exceeds qianDaoCount, else entry 0:
					// thresholds 3 and 7 with a count of 5 pick 7 and needCount 2; a count of 9
					// keeps 3, giving -6.
					for (int i = 0, I = exitConfigs.Count; i < I; i++) {
						if (qianDaoCount < exitConfigs [i].adviserQianDaoCount) {
							adviserTipConfig = exitConfigs [i];
							break;
						}
					}

					var needCount = adviserTipConfig.adviserQianDaoCount - qianDaoCount;

					var exitConfigs1 = exitConfig.adviserTipTextConfigs;
					string tipString = null;
					for (int i = 0, I = exitConfigs1.Count; i < I; i++) {
						if (exitConfigs1 [i].days == needCount) {
							tipString = exitConfigs1 [i].templete;
							break;
						}
					}
					// With no template whose days match, the last one is used; "&" becomes the
					// adviser name and "%" the remaining count.
					if (tipString == null) {
						tipString = exitConfigs1 [exitConfigs1.Count - 1].templete;
					}
					tipString = tipString.Replace ("&", adviserTipConfig.adviserName);
					if (tipString.IndexOf('%') != -1) {
						tipString = tipString.Replace ("%", System.Convert.ToString (needCount));
					}
					labelDesc.text = tipString;
					labelAdviserName.text = adviserTipConfig.adviserName;
					Material material = new Material (Shader.Find ("Unlit/Transparent Colored"));
					Texture2D texture2D = Utils.LoadTextureAsResource ("guide/" + adviserTipConfig.adviserImage) as Texture2D;
					material.mainTexture = texture2D;
					textureAdviser.material = material;
				}
			} catch (System.Exception) {
			}
		}
	}

	public override void OnBack() {
		base.OnBack ();
		SceneManager.IsExitDialog = false;
	}
	
	private void OnExit ()
	{
		RequestFactory.sendExitGameRequest (null);
		AndroidGameSdk.exitSdk ();
		com.think.manager.chat.ChatManager.instance.AllFriendChatLogSave();
        Application.Quit ();
	}
	
	
}

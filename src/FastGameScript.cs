/*
 * Handles the quick-start login panel. OnStart either shows an agreement dialog, hiding the start
 * object until the player applies or cancels, or starts the game straight away. OnStartGame and
 * OnToLogin branch on GameInfo.instance.LoginType: type 1 sends a device-id login request or opens
 * the login view, and type 4 locks the scene for five seconds and calls the SDK login. Both
 * OnStartGame paths stop at the version dialog when an APK update is mandatory.
 */
using UnityEngine;
using com.think;
using com.think.messages;
using com.think.data.prefab;

public class FastGameScript : LoginManagerScript
{

    public AgreementCustom AgreementCustomObj;
    public GameObject OnStartGameObj;

    private void OnStart()
    {
        if (GameInfo.instance.IsAgreement && AgreementCustomObj != null)
        {
            AgreementCustomObj.gameObject.SetActive(true);
            // Apply restores the start object and continues to login. Cancel only restores the
            // start object.
            AgreementCustomObj.OnApplyAction = OnApply;
            AgreementCustomObj.OnCanelAction = OnCanel;
            OnStartGameObj.SetActive(false);
        }
        else
        {
            OnStartGame();
        }
    }
    public void OnApply()
    {
        OnStartGameObj.SetActive(true);
        OnStartGame();
    }
    public void OnCanel()
    {
        OnStartGameObj.SetActive(true);
    }

    public void OnStartGame()
    {
        if (GameInfo.instance.LoginType == 1)
        {
            if (SceneManager.Instance.versionController.isMustUpdateApk())
            {
                SceneManager.Instance.versionController.openVersionDialog();
                return;
            }
            // A device-id login passes zeros for the remaining credential fields.
            RequestFactory.GetLoginRequest((byte)AccountType.DEVICEID, "0", "0", "0", 0, null);
        }
        else if (GameInfo.instance.LoginType == 4)
        {
            if (SceneManager.Instance.versionController.isMustUpdateApk())
            {
                SceneManager.Instance.versionController.openVersionDialog();
                return;
            }
            // The flag and the five-second scene lock are set before control passes to the SDK
            // login.
            GameCache.hasOldAccount = true;
            SceneManager.Instance.AddLockScene(5f);
            AndroidGameSdk.login(1);
        }
    }

    private void OnToRegristration()
    {
        // Opens the next view first, then Back() closes this panel.
        LoadNextView(1025);
        Back();
    }

    private void OnToLogin()
    {
        if (GameInfo.instance.LoginType == 1)
        {
            LoadNextView(1023);
            Back();
        }
        else if (GameInfo.instance.LoginType == 4)
        {
            GameCache.hasOldAccount = true;
            SceneManager.Instance.AddLockScene(5f);
            AndroidGameSdk.login(2);
        }
    }
}

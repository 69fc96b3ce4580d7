/*
 * Update prompt dialog driven by an UpadateGame: Init, called after mUpadateGame is set, fills the
 * title and text and wires both buttons. A mandatory update turns the cancel button into an exit
 * that quits the application; otherwise it postpones.
 */
using System;
using UnityEngine;

public class UpadateGameScript : MonoBehaviour
{
    public UpadateGame mUpadateGame;

    public UILabel mlblTitle;
    public UILabel mlblContent;
    public GameObject mBtnCancle;
    public GameObject mBtnUpdate; 

	public void Init () 
    {
        if (mUpadateGame == null)
            return;

        mlblTitle.text = "更新至" + mUpadateGame.Version;
        mlblContent.text = mUpadateGame.ImportTip;

        UIEventListener.Get(mBtnUpdate).onClick = GotoUpdateGame;

        //强制更新
        if (mUpadateGame.IsMust)
        {
            mBtnCancle.GetComponentInChildren<UILabel>().text = "退出";

            UIEventListener.Get(mBtnCancle).onClick = Exit;
        }
        else
        {
            mBtnCancle.GetComponentInChildren<UILabel>().text = "下一次";

            UIEventListener.Get(mBtnCancle).onClick = Back;
        }
	}

    /// <summary>
    /// Runs the update-now callback, then destroys the parent object, removing the whole dialog.
    /// </summary>
    void GotoUpdateGame(GameObject go)
    {
        if (mUpadateGame.UpadateGameNow != null)
            mUpadateGame.UpadateGameNow.Invoke();

        Destroy(transform.parent.gameObject);
    }

    void Back(GameObject go)
    {
        // Unity defers Destroy to the end of the frame, so the postpone callback below still runs
        // with this dialog in place.
        Destroy(transform.parent.gameObject);

        if (mUpadateGame.UpdateGameNext != null)
            mUpadateGame.UpdateGameNext.Invoke();
    }

    void Exit(GameObject go)
    {
        Application.Quit();
    }

    void OnGUI()
    {
        if (UnityEngine.Input.GetKeyDown (KeyCode.Escape)||Input.GetKeyDown(KeyCode.Home))
            return;
    }
}

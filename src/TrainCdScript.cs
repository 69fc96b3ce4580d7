/*
 * Drives a training countdown button. While the response's Cd_time is positive, the label shows
 * the remaining time, which ticks down by one every duration seconds, and the button asks to
 * finish at once. Otherwise the time label is hidden and the button starts training.
 */
using com.think.messages;
using com.think.data.cache;
using UnityEngine;
using SceneTransit;


public class TrainCdScript : MonoBehaviour {
    public UILabel labelCdTime;
    public UILabel labelButton;
    public float duration=1;
    
    private bool isTime;
    private float last;
    private PlayerTrainResponse response;
    public PlayerTrainResponse Response{
        get {
            return this.response;
        }
        set {
            this.response = value;
            this.Init();
        }
    }
    
    private void Awake() {
        this.hideNotify();
    }

    private void Update() {
        // last is not reset when a countdown begins, so the first tick can come on the next frame;
        // after that, ticks are duration seconds apart.
        if (this.isTime && (UnityEngine.Time.time > this.last + this.duration)) {
            this.last = UnityEngine.Time.time;
            // The decrement is written into the response itself, and Init then hides the countdown
            // once it reaches 0.
            this.response.Cd_time --;
            this.Init();
        }
    }
    
    private void Init() {
        if (this.response != null && this.response.Cd_time > 0) {
            this.showNotify();
            this.refreshCdTime();
        } else {
            this.hideNotify();
        }
    }
    
    private void showNotify() {
        this.isTime = true;
        Utils.SetActive(this.labelCdTime.gameObject, true);
        this.labelButton.text = "立即完成";
    }
    
    private void hideNotify() {
        this.isTime = false;
        Utils.SetActive(this.labelCdTime.gameObject, false);
        this.labelButton.text = "开始训练";
    }
    
    private void refreshCdTime() {
        this.labelCdTime.text = Utils.GetDurationTimeString(this.response.Cd_time);
    }
    
    private void OnButtonEvent() {
        if (this.isTime) {
            this.DoneTrain();
        } else {
            this.StartTrain();
        }
    }
    
    private void DoneTrain() {
        // Codes 3 and 2 are sent with the response's site and general id.
        RequestFactory.GetPlayerTrainRequest(3, this.response.Site, this.response.General_id);
    }
    
    private void StartTrain() {
        RequestFactory.GetPlayerTrainRequest(2, this.response.Site, this.response.General_id);
    }
}

/*
 * While enabled, listens for ChallengeLevelScreenScript.ShowVideoAds and shows a rewarded video.
 * Only a video watched to the end counts: it adds coinReward coins to the current country's data
 * when asked, saves it, then raises OnVideoCompletion.
 */
using UnityEngine;

public class AddHandler : MonoBehaviour {
	public delegate void VideoCompletion ();
	public static event VideoCompletion OnVideoCompletion;

	public int coinReward = 50;

	void OnEnable () {
		ChallengeLevelScreenScript.ShowVideoAds += ShowVideo;
	}

	void OnDisable () {
		ChallengeLevelScreenScript.ShowVideoAds -= ShowVideo;
	}

	void ShowVideo (bool increaseCoin) {
		RewardedVideo.Show (delegate (bool watchedToEnd) {
			if (!watchedToEnd) {
				return;
			}
			if (increaseCoin) {
				CurrentData data = CurrentData.GetInstance ();
				data.CurrentDataObj.Coins += coinReward;
				PPSerialization.GetInstance ().Save ("current_data_tag", data);
			}
			if (OnVideoCompletion != null) {
				OnVideoCompletion ();
			}
		});
	}
}

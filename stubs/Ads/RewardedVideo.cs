// Stand-in for the rewarded video ads service: the video counts as watched to the end.
using System;

public static class RewardedVideo {
	public delegate void VideoFinished (bool watchedToEnd);

	public static void Show (VideoFinished onFinished) {
		Console.WriteLine ("[ads] rewarded video played");
		onFinished (true);
	}
}

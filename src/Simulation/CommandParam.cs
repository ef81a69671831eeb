namespace Simulation
{
	/// <summary>
	/// シナリオ1行のトークン位置 (&lt;P&gt; 区切り)
	/// 0 はコマンド名(セリフ行は空)、コマンドの引数は 1 から並ぶ
	/// セリフ行は 1 話者, 2 メッセージ, 3 モデル(表示状態), 4 モーション, 5 吹き出し, 6 以降に各言語の話者とメッセージ
	/// </summary>
	public enum CommandParam
	{
		Command				= 0,

		// コマンド引数
		Goto				= 1,
		PlayBGM				= 1,
		PlaySE				= 1,
		StopSE				= 1,
		ShakeTotal			= 1,
		ShakePower			= 2,
		WaitSeconds			= 1,
		SkipFlag			= 1,
		InvisibleBG			= 1,
		BalloonPosition		= 1,
		PictureId			= 1,
		TutorialAreaOverlap	= 1,
		TutorialAreaNum		= 1,
		TutorialAreaIndex	= 1,
		TutorialFlag		= 2,
		DestId				= 1,

		// セリフ
		Speaker				= 1,
		Message				= 2,
		Model				= 3,
		State				= 3,
		Motion				= 4,
		BalloonType			= 5,
		SpeakerJP			= 6,
		MessageJP			= 7,
		SpeakerEN			= 8,
		MessageEN			= 9,
		SpeakerFR			= 10,
		MessageFR			= 11,
		SpeakerES			= 12,
		MessageES			= 13,
	}
}

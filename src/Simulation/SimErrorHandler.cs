/*
 * Collects failed downloads and offers one retry dialog for all of them. SysDownloader reports
 * each failure into downloaders_. Update, driven by phase_, opens an error dialog when that list
 * is not empty. When the dialog's request finishes, every collected downloader is retried at once,
 * the list is cleared and the phase returns to 0.
 */
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation {
	//////////////////////////////////////////////////////////////////////////
	/// エラーハンドラ.
	/// サーバーセッション切れ対応の為のダウンロードエラー再施行ダイアログ表示.
	//////////////////////////////////////////////////////////////////////////
	public class SimErrorHandler : SysSingletonBase<SimErrorHandler> {
		//////////////////////////////////////////////////////////////////////////
		/// Member.
		//////////////////////////////////////////////////////////////////////////
		private SimSeqMessageDialog			dialog_;
		private int							phase_ = 0;
		private List<SysDownloader>			downloaders_ = new List<SysDownloader>();

		/// 構築.
		//////////////////////////////////////////////////////////////////////////
		protected override void OnSingletonAwake()
		{
			SysDownloader.onErrorDownload += onErrorDownload_;
		}

		//////////////////////////////////////////////////////////////////////////
		/// 破棄.
		//////////////////////////////////////////////////////////////////////////
		protected override void OnSingletonDestroy()
		{
			releaseDialog_();
			SysDownloader.onErrorDownload -= onErrorDownload_;
		}

		//////////////////////////////////////////////////////////////////////////
		/// 更新.
		//////////////////////////////////////////////////////////////////////////
		private void Update()
		{
			switch(phase_) {
			case 0:
				{
					if (downloaders_.Count > 0) {
						openDialog_();
					}
				}break;
			case 100:
				{
					openDialog_();
				}break;
			case 101: {
					// Failures reported while the dialog is open join the same batch and are
					// retried with it.
					if (dialog_.request.isDone) {
						releaseDialog_();
						foreach (SysDownloader downloader in downloaders_) {
							downloader.Retry();
						}
						downloaders_.Clear();
						phase_ = 0;
						if (downloaders_.Count > 0) {
							openDialog_();
						}
					}
				}break;
			}
		}

		/// 再施行ダイアログを開く.
		private void openDialog_()
		{
			// phase_ ends at 101, so the next Update polls the open dialog instead of opening
			// another.
			phase_ = 100;
			dialog_ = SimSeqMessageDialog.CreateError(SysTextData.GetText("title_download_fail"), SysUIPanelId.System);
			phase_++;
		}

		/// ダウンロード失敗イベント.
		//////////////////////////////////////////////////////////////////////////
		private void onErrorDownload_(SysDownloader downloader)
		{
			downloaders_.Add(downloader);
		}

		/// ダイアログを解除する.
		private void releaseDialog_()
		{
			if (dialog_ != null) {
				// Clearing the reference makes a later call, such as the one from destroy, do
				// nothing.
				dialog_.Destroy();
				dialog_ = null;
			}
		}
	}
}

/*
 * Shows an upload status plate that starts hidden, shows an uploading message, then on success
 * shows a finish message and removes itself after two seconds; on failure it is destroyed at once.
 */
using UnityEngine;

namespace Simulation
{
	// Lobi 投稿中のインフォメーション
	public class SimUILobiUploadInfo : MonoBehaviour
	{
		[SerializeField] private UILabel _labelText;
		[SerializeField] private Animation _anime;

		// Awake
		public void Awake()
		{
			// 非表示
			gameObject.SetActive(false);
		}

		// 表示
		public void Show()
		{
			// 表示
			gameObject.SetActive(true);
			// 投稿中の文言
			_labelText.text = DRAROTEC.SysTextData.GetText("lobi_uploading");
			_anime.Play("info_plate_01");
		}

		// 成功
		public void Success()
		{
			// 表示
			gameObject.SetActive(true);
			// 成功の文言
			_labelText.text = DRAROTEC.SysTextData.GetText("lobi_upload_finish");
			_anime.Play("info_plate_02");

			// 2s 後に削除
			GameObject.Destroy(gameObject, 2f);
		}

		// 失敗
		public void Fail()
		{
			// 完全削除
			GameObject.Destroy(gameObject);
		}
	}
}

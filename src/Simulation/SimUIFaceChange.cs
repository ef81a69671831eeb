/*
 * Holds the face-selection UI: a scrolling row of face cells, each with a male and a female hunter
 * model, plus gender, arrow and decide buttons. Setup must run first; it builds the cells and sets
 * setup_, which gates Scroll and Update. ModelSetup then configures both models in every cell with
 * the male one shown, and ModelChange switches all cells to one gender. Update reads the cell
 * centred by UICenterOnChild each frame, so faceId follows the centred cell.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation {
	public class SimUIFaceChange : MonoBehaviour {
		
		// 性別定数
		private const int FACE_MALE = 0;
		private const int FACE_FEMALE = 1;
		
		[SerializeField]		private UILabel _typeLabel = null;
		public UILabel typeLabel { get { return _typeLabel; } }
		
		[SerializeField]		private SimUIButton _lButton = null;
		public SimUIButton lButton { get { return _lButton; } }
		
		[SerializeField]		private SimUIButton _rButton = null;
		public SimUIButton rButton { get { return _rButton; } }
		
		[SerializeField]		private SimUIButton _maleButton = null;
		public SimUIButton maleButton { get { return _maleButton; } }
		
		[SerializeField]		private SimUIButton _femaleButton = null;
		public SimUIButton femaleButton { get { return _femaleButton; } }
		
		[SerializeField]		private SimUIButton _decideButton = null;
		public SimUIButton decideButton { get { return _decideButton; } }		

		[SerializeField]		private Transform _trsModel = null;
		
		[SerializeField]		private UICenterOnChild _centerOnChild = null;

		[SerializeField]		private UIScrollView _scrollView = null;
		public UIScrollView scrollView { get { return _scrollView; } }

		// ModelSetup
		class FaceModel {
			public SimUIHunterModel maleModel;
			public SimUIHunterModel femaleModel;
		}

		/// <summary>
		/// One entry per face in the list, in display order.
		/// </summary>
		private List<SimUIFaceHunterModel> cellFaces_ = new List<SimUIFaceHunterModel>();


		[SerializeField]	private UISprite[] _genderSprite = null;

		/// <summary>
		/// ModelChange stores FACE_MALE+1 or FACE_FEMALE+1 here, that is 1 or 2, matching the
		/// button numbers set in Setup; Setup alone leaves FACE_FEMALE.
		/// </summary>
		private int gender_ = 0;
		public int nowGender { get { return gender_; } }

		private bool setup_ = false;

		private int faceId_ = 0;
		public int faceId { get { return faceId_; } }

		//==============================================
		// UI表示セットアップ
		// @p1 表示用窓Prefab
		// @p2 顔リスト
		public void Setup (GameObject prefabCell, int[] faceList, int startNum = 0){
			// Cells are created in rotated order starting at startNum: with four faces and
			// startNum 2 they hold faceList[2], [3], [0], [1].
			int max = startNum;
			for(int i = 0; i < faceList.Length; ++i){
				SimUIFaceHunterModel model = prefabCell.InstantiateAsChild (_trsModel).GetComponent<SimUIFaceHunterModel> ();
				model.faceId = faceList[max];
				cellFaces_.Add(model);
				++max;
				if(max >= faceList.Length){
					max = 0;
				}
			}

			// 性別セットアップ
			// 顔セットアップ
			gender_ = FACE_FEMALE;
			maleButton.buttonNo = 1;
			femaleButton.buttonNo = 2;
			faceId_ = faceList[startNum];
			StatusUpdate ();

			setup_ = true;
		}

		//==============================================
		// Model 
		public void ModelSetup () {
			foreach (SimUIFaceHunterModel face in cellFaces_) {
				face.hunterModels[FACE_MALE].layerName = SimHunterUtil.GetCullingLayerName(0);
				face.hunterModels[FACE_MALE].SetupFaceSelect (
					1140000000,
					1010000000,
					1020000000,
					1030000000,
					GameDef.GENDER_MALE,
					face.faceId,
					null
					);
				// The male model starts visible and the female one hidden until ModelChange is
				// called.
				face.hunterModels [FACE_MALE].gameObject.SetActive (true);
				face.hunterModels[FACE_FEMALE].layerName = SimHunterUtil.GetCullingLayerName(0);
				face.hunterModels[FACE_FEMALE].SetupFaceSelect (
					1140000000,
					1010000000,
					1020000000,
					1030000000,
					GameDef.GENDER_FAMALE,
					face.faceId,
					null
					);
				face.hunterModels [FACE_FEMALE].gameObject.SetActive (false);
			}
		}

		//==============================================
		// Model 
		// @p1 性別
		public void ModelChange (int gender) {
			int showModel = (gender == GameDef.GENDER_MALE) ? FACE_MALE : FACE_FEMALE;
			int hindModel = (gender == GameDef.GENDER_MALE) ? FACE_FEMALE : FACE_MALE;
			gender_ =  gender == GameDef.GENDER_MALE ? FACE_MALE+1 : FACE_FEMALE+1;

			foreach (SimUIFaceHunterModel face in cellFaces_) {
				face.hunterModels [showModel].gameObject.SetActive (true);
				face.hunterModels [hindModel].gameObject.SetActive (false);
			}
			_genderSprite [showModel].spriteName = "btn_option_notice_yellow";
			_genderSprite [hindModel].spriteName = "btn_option_notice_glay";

		}

		//==============================================
		// ドラムロール的な動き
		// @p1 数値
		public void Scroll (int numScroll) {
			if (setup_ == false)return;
			int nowModel = 0;
			GameObject instance = _centerOnChild.centeredObject;
			if (instance != null)
			{
				SimUIFaceHunterModel face = instance.GetComponent<SimUIFaceHunterModel>();
				if (face != null)
				{
					// If the centred object is not among the cells, this loop ends with nowModel
					// equal to the count; if nothing is centred, nowModel stays 0.
					for(nowModel = 0; nowModel < cellFaces_.Count; ++nowModel){
						if (cellFaces_[nowModel] == face){
							break;
						}
					}
				}
			}
			// C# % keeps the sign of the left operand, so the loop below wraps negative values:
			// with 5 cells, index 0 and numScroll -1, -1 % 5 is -1, which becomes 4.
			nowModel = (nowModel + numScroll) % cellFaces_.Count;
			while (nowModel < 0) {
				nowModel += cellFaces_.Count;
			}
			for (;nowModel >= cellFaces_.Count;) {
				nowModel -= cellFaces_.Count;
			}
			_centerOnChild.CenterOn (cellFaces_ [nowModel].transform);
		}

		//==============================================
		// 解放
		public void releaseData_ ()
		{
			// 持ってきたユーザーデータ
			cellFaces_.Clear ();
			cellFaces_ = null;
		}

		public void Update(){
			if (setup_ == false)return;
			GameObject instance = _centerOnChild.centeredObject;
			if (instance == null)
			{
				return;
			}
			SimUIFaceHunterModel face = instance.GetComponent<SimUIFaceHunterModel>();
			if (face == null)
			{
				return;
			}
			faceId_ = face.faceId;
			StatusUpdate ();
		}

		private void StatusUpdate () {
			// Both numbers are padded to two digits, so face 7 of 12 is passed as 07 and 12.
			_typeLabel.text = DRAROTEC.SysTextData.GetText ("tutorial_face_type", faceId_.ToString("00"), cellFaces_.Count.ToString("00"));
		}
	}
}

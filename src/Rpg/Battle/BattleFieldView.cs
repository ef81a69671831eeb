/*
 * Sets up the battle backdrop and drives camera shake. On wake it places the wallpaper in front of
 * the main camera. For screens not matched as 16:9, it also rescales and shifts the hunter and
 * monster anchors. SetBGTexture loads a background texture and resizes the wallpaper quad from the
 * camera's orthographic size, which also sets shakeRange. StartShake runs the ShakeCam coroutine,
 * which jitters the camera around CamOrg within that range and puts it back at the end; StopShake
 * cancels it. Awake must run first, since it fills meshRenderer, CamTrans and CamOrg.
 */
namespace Rpg.Battle
{
	using System.Collections;
	using UnityEngine;
	using DRAROTEC;
	using Rpg.Battle.Data;

	public class BattleFieldView : MonoBehaviour
	{
		[System.Serializable]
		public struct Resolution
		{
			public int height;
			public int width;
		}

		[SerializeField] Transform[] hunterPos;
		[SerializeField] Transform[] monsterPos;
		/// <summary>
		/// World distance along the camera's forward axis at which Awake places the wallpaper.
		/// </summary>
		[SerializeField] float distance = 500.0f;
		/// <summary>
		/// Background texture size in pixels. marginHeight pixels at top and bottom lie beyond the
		/// orthographic view and give the shake room to move.
		/// </summary>
		[SerializeField] int texWidth = 1380;
		[SerializeField] int texHeight = 2020;
		[SerializeField] int marginHeight = 50;
		/// <summary>
		/// Two world X positions whose viewport heights measure how much of the field a non-16:9
		/// screen shows.
		/// </summary>
		[SerializeField] float top = -11.8f;
		[SerializeField] float bottom = 30.8f;
		[SerializeField] GameObject wallPaper = null;
		/// <summary>
		/// Extra height/width pairs accepted as 3:2 or 16:9 when the exact ratio test fails.
		/// </summary>
		[SerializeField] public Resolution[] aspectRatio3x2;
		public Resolution[] aspectRatio16x9;

		MeshRenderer	meshRenderer;
		/// <summary>
		/// Largest camera offset in world units, equal to one margin's height; it stays 0 until a
		/// background texture has been applied.
		/// </summary>
		float			shakeRange;
		float			attenWidth;
		float			attenHeight;
		float			shakeDelta;


		//	property
		public Transform CachedTrans { get; private set; }
		public Transform CamTrans { get; private set; }
		public Vector3 CamOrg { get; private set; }

		void Awake ()
		{
			CachedTrans = transform;
			meshRenderer = wallPaper.GetComponentInChildren<MeshRenderer>();

			CamTrans = Camera.main.transform;
			CamOrg = CamTrans.position;
			Transform t = wallPaper.transform;
			// Puts the wallpaper distance units ahead of the camera and turns it toward the
			// camera, keeping the camera's up.
			t.position = CamOrg + CamTrans.forward * distance;
			t.LookAt(CamTrans.position, CamTrans.up);

			AdjustForAspectRatio();

			SysDebug.Log("Create FieldView !");
		}

		void OnDestroy()
		{
		}

		public Transform GetHunterPos(int index)
		{
			// Indices past the end fall back to this view's own transform.
			return (index < hunterPos.Length) ? hunterPos[index] : CachedTrans;
		}

		public Transform GetMonsterPos(int index)
		{
			return (index < monsterPos.Length) ? monsterPos[index] : CachedTrans;
		}

		public void SetBGTexture(string assetName)
		{
			// Does nothing when Awake found no renderer under the wallpaper; an empty name loads
			// the default background.
			if (meshRenderer != null) {
				if (string.IsNullOrEmpty(assetName)) {
					assetName = "tex_btl_bg_001";
				}
				string path = BattleResources.BGTexturePath(assetName) + ".psd";
				Texture tex = SysResourceLoader.Load(path, SysResourceLoadType.Async).asset as Texture;
				if (tex != null) {
					// Reading material gives this renderer its own material instance in Unity. The
					// quad is resized only when a texture actually loads.
					meshRenderer.material.mainTexture = tex;

					MeshFilter meshFilter = meshRenderer.GetComponent<MeshFilter>();
					if (meshFilter != null) {
						CreateWallPaper(meshFilter);
					}
				}
			}
		}

		public void StartShake(ShakeCamSpec spec)
		{
			if (spec != null) {
				// Spec rates are percentages, so 50 becomes an attenuation of 0.5.
				float attenW = spec.shakeHRate * 0.01f;
				float attenH = spec.shakeVRate * 0.01f;
				StartShake(spec.duration, spec.decay, attenW, attenH, spec.delta);
			}
		}

		public void StartShake(float duration, float decay, float attenWidth = 1.0f, float attenHeight = 1.0f, float shakeDelta = 0.05f)
		{
			// Stopping by name first keeps only one shake running; starting by string name is what
			// lets StopCoroutine find it.
			StopCoroutine("ShakeCam");
			this.attenWidth = attenWidth;
			this.attenHeight = attenHeight;
			this.shakeDelta = shakeDelta;
			StartCoroutine("ShakeCam", new Tuple<float, float>(decay, duration));
		}

		public void StopShake()
		{
			StopCoroutine("ShakeCam");
			// A cancelled shake leaves the camera offset, so the camera is put back at the
			// position captured in Awake.
			CamTrans.position = CamOrg;
		}

		void CreateWallPaper(MeshFilter meshFilter)
		{
			Mesh mesh = meshFilter.mesh;
			Vector3[] vertices = mesh.vertices;

			//	orthSize a px
			//		▲
			//	   θ│╲
			//	    │  ╲
			//	    │    ╲
			//	════┼──────╲ ▲
			//	    │      ▲   ╲ orthSize
			//	    │      │ b	 ╲
			//	    │      │    
			//	    │      ▼ c  ▲ d : texHeight
			//	════┼────────── ▼
			//	    │          ◀ e : d * texWidth / texHeight
			//	    │....... 
			//	   
			float a = Camera.main.orthographicSize;
			// World units per texel: the half height a spans the texture minus both margins. With
			// a=5, height 2020 and margin 50: b=5/1920≈0.0026, d≈5.26, e≈3.59 and shakeRange≈0.13.
			float b = a / (texHeight - 2 * marginHeight);
			float d = texHeight * b;
			float e = d * ((float)texWidth / texHeight);
			SysDebug.Log(string.Format("OrthSize {0} : texHeight {1} : marginHeight {2}", Camera.main.orthographicSize, texHeight, marginHeight));
			// Writes the corners at ±e and ±d in local X and Z, so the mesh needs at least four
			// vertices.
			vertices[0] = new Vector3( e, 0,-d);
			vertices[1] = new Vector3(-e, 0, d);
			vertices[2] = new Vector3( e, 0, d);
			vertices[3] = new Vector3(-e, 0,-d);
			mesh.vertices = vertices;

			shakeRange = marginHeight * b;
		}

		IEnumerator ShakeCam(Tuple<float, float> shakeParam)
		{
			float decay		= shakeParam.Value1;
			float endTime	= Time.time + shakeParam.Value2;
			float passTime	= 0;
			// decay is the fade time after the shake ends. A decay of zero makes recp infinite, so
			// rate is held at 1 then.
			float recp		= 1 / decay;
			bool isShakeCam = true;
			// Keeps running through the shake, then while decay counts down to zero as the
			// fade-out.
			while (isShakeCam || decay > 0) {
				passTime += Time.deltaTime;
				// A new random offset is drawn every shakeDelta seconds, and subtracting keeps the
				// leftover: 0.06 accumulated with a 0.05 step carries 0.01.
				if (passTime > shakeDelta) {
					// During the shake decay is unchanged, so rate is 1; afterwards rate falls
					// linearly to 0 as the remaining decay runs out.
					float rate  = (decay > 0) ? decay * recp : 1.0f;
					float wofs  = (Random.value * 2 - 1) * attenWidth;
					float hofs  = (Random.value * 2 - 1) * attenHeight;
					// Each axis is uniform in ±atten × shakeRange × rate, within the camera's
					// right/up plane.
					CamTrans.position = CamOrg + (CamTrans.right * (shakeRange * wofs) + CamTrans.up * (shakeRange * hofs)) * rate;
					passTime -= shakeDelta;
				}

				if (isShakeCam) {
					if (Time.time > endTime) {
						isShakeCam = false;
					}
				} else {
					decay -= Time.deltaTime;
				}
				yield return null;
			}

			CamTrans.position = CamOrg;
		}

		void AdjustForAspectRatio()
		{
			// Screen size is rounded to whole pixels for the exact ratio tests.
			int width = (int)(SysCameraClip.Width + 0.5f);
			int height = (int)(SysCameraClip.Height + 0.5f);

			// Ratios compare height to width, so 16:9 is a portrait screen such as 1080 wide by
			// 1920 high.
			if (IsAspectRatio16x9(height, width)) {
				SysDebug.Log("adjust for 16:9");
				// 補正不要
				return;
			}

			//	アスペクト比による補正
			Vector3 topVP	= Camera.main.WorldToViewportPoint(Vector3.right * top);
			Vector3 btmVP	= Camera.main.WorldToViewportPoint(Vector3.right * bottom);
			// viewH is the viewport height between the two reference points; the anchors are
			// scaled by its inverse and shifted. For example, viewH 0.8 on 3:2 gives scale 1.25
			// and ofs -2.
			float viewH		= topVP.y - btmVP.y;
			float scale		= 1.0f / viewH;
			float ofs		= viewH - 1.0f;
			float recoverH	= 1.0f;
		
			if (IsAspectRatio3x2(height, width)) {
				SysDebug.Log("adjust for 3:2");
				ofs		*= 10;
				recoverH = 0.85f;
			} else {
				SysDebug.Log("adjust for other");
				ofs		*= 15;
				recoverH = 0.85f;
			}

			// Only local X is remapped; Y and Z keep their values while the uniform scale follows
			// scale.
			foreach (Transform t in hunterPos) {
				t.localPosition = new Vector3(t.localPosition.x * scale + ofs, t.localPosition.y, t.localPosition.z);
				t.localScale = Vector3.one * scale;
			}
			foreach (Transform t in monsterPos) {
				t.localPosition = new Vector3(t.localPosition.x * scale + ofs, t.localPosition.y, t.localPosition.z);
				t.localScale = Vector3.one * scale;
			}

			// The control button is shrunk to 0.85 on every screen that gets here.
			if (RpgUIManager.ctrlButton != null) {
				RpgUIManager.ctrlButton.transform.localScale = Vector3.one * recoverH;
			}
		}

		bool IsAspectRatio3x2(int height, int width)
		{
			if (height * 2 == width * 3) {
				return true;
			}

			for (int i = 0; i < aspectRatio3x2.Length; ++i) {
				if (aspectRatio3x2[i].height == height && aspectRatio3x2[i].width == width) {
					return true;
				}
			}
			return false;
		}

		bool IsAspectRatio16x9(int height, int width)
		{
			if (height * 9 == width * 16) {
				return true;
			}
			
			for (int i = 0; i < aspectRatio16x9.Length; ++i) {
				if (aspectRatio16x9[i].height == height && aspectRatio16x9[i].width == width) {
					return true;
				}
			}
			return false;
		}
	}
}

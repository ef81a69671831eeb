/*
 * Shows a gear burst button. Setup picks the background and frame sprites by rarity, shows the
 * default texture as a placeholder, and then starts SetupIcon. SetupIcon loads the icon image
 * asynchronously and puts it into both icon textures on success. A failed load, or an asset that
 * is not a texture, leaves the placeholder in place.
 */
using UnityEngine;
using DRAROTEC;
using Rpg.Battle.Data;
using System.Collections;

namespace Rpg.Battle.Widget
{
	public class GearBurstButton : MonoBehaviour
	{
		[SerializeField]
		UISprite bg;

		[SerializeField]
		UISprite frame;

		[SerializeField]
		UITexture icon;

		[SerializeField]
		UITexture spIcon;

		[SerializeField]
		Texture2D defaultTexture;

		/// <summary>
		/// Background and frame sprite-name pairs for rarities 1 to 5; Setup reads the entry at
		/// index rarity minus 1.
		/// </summary>
		static readonly Tuple<string, string>[] spriteNameTable = new Tuple<string, string>[]
		{
			new Tuple<string, string>("spr_gear_burst_bg_1", "spr_gear_burst_frame_1"),
			new Tuple<string, string>("spr_gear_burst_bg_2", "spr_gear_burst_frame_2"),
			new Tuple<string, string>("spr_gear_burst_bg_3", "spr_gear_burst_frame_3"),
			new Tuple<string, string>("spr_gear_burst_bg_4", "spr_gear_burst_frame_4"),
			new Tuple<string, string>("spr_gear_burst_bg_5", "spr_gear_burst_frame_5")
		};

		public void Setup(int gearId, int rarity)
		{
			// Rarity is clamped into 1..Length before it becomes a zero-based index, so rarity 0
			// uses entry 0 and rarity 7 uses entry 4, the last one.
			int index = Mathf.Clamp(rarity, 1, spriteNameTable.Length) - 1;

			if (bg != null)
			{
				bg.spriteName = spriteNameTable[index].Value1;
			}

			if (frame != null)
			{
				frame.spriteName = spriteNameTable[index].Value2;
			}

			if (icon != null)
			{
				icon.mainTexture = defaultTexture;
			}

			if (spIcon != null)
			{
				spIcon.mainTexture = defaultTexture;
				// The special icon is visible only from rarity 6 upward, which is past the end of
				// the sprite table.
				spIcon.gameObject.SetActive(rarity >= 6);
			}

			// Keeps the lower seven digits of the id, so 12345678 becomes 2345678; D7 then
			// zero-pads the number in the file name.
			int baseGearId = gearId % 10000000;

			var path = string.Format("Assets/DLC/2DTextures/Monster_Icon/mo_{0:D7}.png", baseGearId);

			StartCoroutine(SetupIcon(path));
		}
		
		IEnumerator SetupIcon(string path)
		{
			if (!string.IsNullOrEmpty(path))
			{
				DRAROTEC.SysDebug.Log("Load GearBurst Icon : " + path);
				var request = DRAROTEC.SysResourceLoader.LoadAsync(path);

				// Checks the loader once per frame until it is no longer busy.
				while (request.isBusy)
				{
					yield return null;
				}

				if (request.isDone)
				{
					var texture = request.asset as Texture;

					if (texture != null)
					{
						DRAROTEC.SysDebug.Log("Success : " + path);

						if (icon != null)
						{
							DRAROTEC.SysDebug.Log("Set Icon!");
							icon.mainTexture = texture;
						}

						if (spIcon != null)
						{
							DRAROTEC.SysDebug.Log("Set SpIcon!");
							spIcon.mainTexture = texture;
						}
					}
					else
					{
						DRAROTEC.SysDebug.Log("Failure : " + path);
					}
				}
			}
		}
	}
}

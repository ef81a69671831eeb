/*
 * Option dialog that links the BGM and SE sliders to the audio player's master volumes. Open
 * creates the dialog, wires the sliders and places the drop items, then sets up the confirm
 * handlers.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.Widget
{
	public class OptionDialog : ConfirmDialog
	{
		[SerializeField]
		private UISlider bgmVolume;
		
		[SerializeField]
		private UISlider seVolume;

		[SerializeField]
		private Transform[] placeHolders;

		public static OptionDialog Open()
		{
			OptionDialog dialog = Dialog.Open("OptionDialog", SysUIPanelId.Dialog, SysUIAnchorType.TopRight) as OptionDialog;
			if (dialog != null)
			{
				dialog.Setup();
				dialog.SetupHandler();
			}
			return dialog;
		}

		void Setup()
		{
			if (bgmVolume != null)
			{
				// EventDelegate.Set replaces any existing onChange handlers, so calling Setup
				// again does not stack handlers.
				EventDelegate.Set(bgmVolume.onChange, delegate
				{
					SysAudioPlayer.BGMMasterVolume = bgmVolume.value;
				});
				// Seeds the slider with the current volume so it opens at the stored setting.
				bgmVolume.value = SysAudioPlayer.BGMMasterVolume;
			}
			if (seVolume != null)
			{
				EventDelegate.Set(seVolume.onChange, delegate
				{
					SysAudioPlayer.SEMasterVolume = seVolume.value;
				});
				seVolume.value = SysAudioPlayer.SEMasterVolume;
			}

			DropItemUtils.PlaceDropItems(placeHolders);
		}
	}
}

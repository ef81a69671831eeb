/*
 * Dialog that shows one tip picked at random from the base data entries whose timing is 2.
 */
using UnityEngine;
using DRAROTEC;
using System;
using Simulation;
using System.Linq;

namespace Rpg.Battle.Widget
{
	public class TipsDialog : ConfirmDialog
	{
		[SerializeField]
		UILabel dispTitle;

		[SerializeField]
		UILabel dispTips;

		protected override void Start()
		{
			base.Start();

			var baseDatas = SimParamManager.jsonGameBaseData.tipsBaseData.Where(p => p.timing == 2).ToArray();
			var rand = new System.Random();
			// NextDouble is below 1, so the scaled index falls in 0..Length-1; for example, 4 tips
			// and 0.9 give index 3.
			var data = baseDatas[(int)(baseDatas.Length * rand.NextDouble())];

			dispTitle.text = data.title;
			dispTips.text  = data.text;
		}


		public static TipsDialog Open()
		{
			TipsDialog dialog = Dialog.Open("TipsDialog") as TipsDialog;
			if (dialog != null)
			{
				dialog.SetupHandler();
			}
			return dialog;
		}
	}
}

/*
 * Shows the gacha lineup view in a window and waits for input, where a long tap opens a gear
 * detail window. OnInitialize creates the view. cmdInput then registers long-tap callbacks on the
 * view's lineups and polls until a handler or SimUIManager supplies an input result. It then
 * removes the callbacks and finishes with that result. Handlers identify the tapped button through
 * buttonNo, which addCallback_ encodes and the handlers decode.
 */
namespace Simulation
{
	public class SimGachaLineupWindow : SimWindowBase 
	{
		SimGachaLineupView view_;
		
		SimWindowInputResult inputResult_;
		
		SimJsonGachaData gachaData_;
		
		public SimGachaLineupWindow(SimJsonGachaData gachaData)
			: base()
		{
			gachaData_ = gachaData;
		}
		
		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("title_gacha_lineup");
			view_ = new SimGachaLineupView(gachaData_);
			return view_;
		}
		
		public override void cmdInput()
		{
			switch(phase) {
			case 0:
				phase = 0;
				inputResult_ = null;
				
				// Callback register
				addCallback_();
				
				SimUIManager.BeginAcceptButtonPress();
				++phase;
				break;
				
			case 1:
				// A long-tap handler may already have set inputResult_, and in that case
				// SimUIManager.inputResult is not read.
				if(inputResult_ == null) {
					inputResult_ = SimUIManager.inputResult;
				}
				if(inputResult_ == null) {
					return;
				}
				removeCallback_();
				
				SimUIManager.EndAcceptButtonPress();
				Done(inputResult_);
				break;
			}
		}

		void addCallback_()
		{
			// Relies on lineups holding one entry per feature in the same order, since i indexes
			// both lists; if lineups is empty, nothing is registered.
			for(int i = 0; i < view_.lineups.Count; i++)
			{
				SimUIGachaSoubiList lineup = view_.lineups[i];
				SimJsonGachaFeatureData gachaFeature = gachaData_.feature[i];
				if(gachaFeature.cell == 2)
				{
					lineup.commonParts.buttonLarge.onLongTap += OnLongTapLargeButton;
					lineup.commonParts.buttonLarge.buttonNo = i;
				}
				for(int j = 0; j < lineup.pickupListSet.icons.Count; j++)
				{
					SimUIGearIcon icon = lineup.pickupListSet.icons[j];
					icon.button.onLongTap += OnLongTapButton;
					// Packs the lineup and icon index into one number, so lineup 2 and icon 5 give
					// 20005; the value decodes correctly only while an icon index is below 10000.
					icon.button.buttonNo = i * 10000 + j;
				}
			}
		}
		
		void removeCallback_()
		{
			for(int i = 0; i < view_.lineups.Count; i++)
			{
				SimUIGachaSoubiList lineup = view_.lineups[i];
				SimJsonGachaFeatureData gachaFeature = gachaData_.feature[i];
				if(gachaFeature.cell == 2)
				{
					lineup.commonParts.buttonLarge.onLongTap -= OnLongTapLargeButton;
				}
				for(int j = 0; j < lineup.pickupListSet.icons.Count; j++)
				{
					SimUIGearIcon icon = lineup.pickupListSet.icons[j];
					icon.button.onLongTap -= OnLongTapButton;
				}
			}
		}
		
		public void OnLongTapLargeButton(int buttonNo)
		{
			// buttonNo is the lineup index that addCallback_ assigned, and it is used directly as
			// the feature index.
			SimJsonGachaFeatureData gachaFeature = gachaData_.feature[buttonNo];
			if(gachaFeature.cell == 2)
			{
				inputResult_ = new SimWindowInputResult();
				inputResult_.changeType = SimWindowChangeType.Next;
				inputResult_.nextWindow = new SimGearDetailWindow(gachaFeature.gear);
			}
		}
		
		void OnLongTapButton(int buttonNo)
		{
			// Reverses the encoding: for 20005, dividing by 10000 gives lineup 2 and the remainder
			// gives icon 5.
			var lineupIdx = buttonNo / 10000;
			var gearIconIdx = buttonNo % 10000;
			inputResult_ = new SimWindowInputResult();
			inputResult_.changeType = SimWindowChangeType.Next;
			SimUIGachaSoubiList lineup = view_.lineups[lineupIdx];
			inputResult_.nextWindow = new SimGearDetailWindow(lineup.pickupListSet.gearDatas[gearIconIdx]);
		}
	}
}

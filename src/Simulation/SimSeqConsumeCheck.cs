// 消費系リソースの補充処理

using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// 必要なリソースが所持ポイントにないときに回復する
	public class SimSeqConsumeCheck : SysSequenceBase
	{
		/// <summary>
		/// The sequence needs numConsume units of the stamina or licence resource; without a count
		/// it asks for 1.
		/// </summary>
		public SimSeqConsumeCheck(SimConsumeType consumeType, int numConsume = 1) : base()
		{
			consumeType_ = consumeType;
			numConsume_ = numConsume;
		}
		
		protected override void OnDestroy()
		{
		}

		/// <summary>
		/// Each call runs one phase. A dialog or request is started with WaitSequence and the phase
		/// is advanced, so the next call reads its outcome from lastRequest. For example, need 10
		/// of max 50 with stamina 4, no potions and 12 CP: itemType_ becomes 0 and the flow moves
		/// to phase 100.
		/// </summary>
		protected override void cmdEntry()
		{
			switch(phase)
			{
			case 0:
				phase = 0;
				// If even a full bar cannot cover the cost, no refill can help, so the player is
				// told and the check fails.
				if (maxResource < numConsume_)
					goto case 1000;   // 最大値でも足りない
				if (resource >= numConsume_)
				{
					Done(true); // 足りているのでSuccess
					break;
				}
				// A potion is preferred; 10 CP is the fallback price of a refill.
				if (potion >= 1)
					itemType_ = 1;
				else if (cp >= 10)
					itemType_ = 0;
				else
					goto case 200;   // 回復できない
				goto case 100;

			case 100:
				phase = 100;
				// The first number is the refill cost and the second is how many of the chosen
				// item the player holds now, both formatted for that item. For example, with 3
				// potions it shows 1 and 3.
				WaitSequence(SimSeqMessageDialog.CreateYesNo(
					DRAROTEC.SysTextData.GetText("quest_dialog_lack_resource", resourceName_(), consumeName_(), consumeNum_(refillCost_()), consumeNum_(consume)),
					DRAROTEC.SysUIPanelId.Dialog
					));
				phase++;
				break;
				
			case 101:
				// Result 2 is the yes button; any other answer ends without refilling.
				if ((int)lastRequest.result != SimDialogResult.Yes)
				{
					Done(false);
					break;
				}
				// The server is told which payment to take through itemType_, 0 for CP and 1 for a
				// potion.
				WaitSequence(httpRequest_(itemType_));
				phase++;
				break;

			case 102:
				if (SimHttpUtil.IsFail(lastRequest))
				{
					// A failed request ends with null, not false, so callers can tell it apart
					// from the player declining.
					Done(null);
					break;
				}
				// Local count is lowered by the refill cost to match the server; the dialog then shows the
				// before value as consume + cost and the after value as consume.
				consume -= refillCost_();
				// recover_ writes the new resource value only after the local CP or potion count
				// has been lowered.
				recover_(lastRequest);
				SimUserParamUtil.ApplyToUI();
				GAUtil.LogCPUsedEvent(GAUtil.CPUsedType.STAMINA, 0, 10);
				WaitSequence(SimSeqMessageDialog.CreateConfirm(
					DRAROTEC.SysTextData.GetText("quest_dialog_cure_resource", resourceName_(), consumeName_(), consumeNum_(consume + refillCost_()), consumeNum_(consume)),
					DRAROTEC.SysUIPanelId.Dialog
					));
				phase++;
				break;
				
			case 103:
				// After the success confirm closes, the flow goes to phase 300 and ends with
				// false, not true.
				goto case 300;
				
			case 200:
				// 回復できないよ
				phase = 200;
				WaitSequence(new SimSeqMessageDialog(
					DRAROTEC.SysTextData.GetText("quest_dialog_ask_shop", resourceName_(), consumeName_()),
					new SimDialogButtonInfo{
						text = DRAROTEC.SysTextData.GetText("common_cancel"),
						color = SimDialogButtonColor.Red
					},
					null,
					null
					));
				phase++;
				break;

			case 201:
				// Result 1 is cancel; anything else moves the player to the shop window.
				if ((int)lastRequest.result == 1)
				{
					Done(false);
					break;
				}
				// Here the sequence ends with a window change instead of a bool. Callers can
				// therefore get true, false, null or a SimWindowInputResult.
				Done( new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Next,
					nextWindow = new SimShopWindow(),
				});
				break;
				
			case 300:
				phase = 300;
				Done(false);
				break;
				
			case 1000:
				// 最大値でも足りない
				phase = 1000;
				WaitSequence(SimSeqMessageDialog.CreateConfirm(
					DRAROTEC.SysTextData.GetText("quest_dialog_fail_max_resource", resourceName_()),
					DRAROTEC.SysUIPanelId.Dialog
					));
				phase++;
				break;

			case 1001:
				Done(false);
				break;
			}
		}

		/// <summary>
		/// consumeType_ selects which user parameter this reads and writes. For any other type it
		/// reads 0 and writes are ignored. The other properties below follow the same rule.
		/// </summary>
		private int resource
		{
			get
			{
				if (consumeType_ == SimConsumeType.Stamina)
					return SimParamManager.jsonHome.userParam.stamina;
				if (consumeType_ == SimConsumeType.Competition)
					return SimParamManager.jsonHome.userParam.license;
				return 0;
			}
			set
			{
				if (consumeType_ == SimConsumeType.Stamina)
					SimParamManager.jsonHome.userParam.stamina = value;
				if (consumeType_ == SimConsumeType.Competition)
					SimParamManager.jsonHome.userParam.license = value;
			}
		}

		private int maxResource
		{
			get
			{
				if (consumeType_ == SimConsumeType.Stamina)
					return SimParamManager.jsonHome.userParam.staminaMax;
				if (consumeType_ == SimConsumeType.Competition)
					return SimParamManager.jsonHome.userParam.licenseMax;
				return 0;
			}
			set
			{
				if (consumeType_ == SimConsumeType.Stamina)
					SimParamManager.jsonHome.userParam.staminaMax = value;
				if (consumeType_ == SimConsumeType.Competition)
					SimParamManager.jsonHome.userParam.licenseMax = value;
			}
		}

		private int potion
		{
			get
			{
				if (consumeType_ == SimConsumeType.Stamina)
					return SimParamManager.jsonHome.userParam.potStamina;
				if (consumeType_ == SimConsumeType.Competition)
					return SimParamManager.jsonHome.userParam.potPower;
				return 0;
			}
			set
			{
				if (consumeType_ == SimConsumeType.Stamina)
					SimParamManager.jsonHome.userParam.potStamina = value;
				if (consumeType_ == SimConsumeType.Competition)
					SimParamManager.jsonHome.userParam.potPower = value;
			}
		}

		private int cp
		{
			get { return SimParamManager.jsonHome.userParam.cp; }
			set { SimParamManager.jsonHome.userParam.cp = value; }
		}

		/// <summary>
		/// Maps to CP when itemType_ is 0 and to the resource's potion when it is 1. itemType_
		/// starts at 0, so this refers to CP until phase 0 picks a payment.
		/// </summary>
		private int consume
		{
			get
			{
				if (itemType_ == 0)
					return cp;
				else if (itemType_ == 1)
					return potion;
				else
					return 0;
			}
			set
			{
				if (itemType_ == 0)
					cp = value;
				else if (itemType_ == 1)
					potion = value;
			}
		}

		/// <summary>
		/// Builds the recovery request that matches the resource and sends the payment type. For
		/// any other resource it returns null.
		/// </summary>
		private SimSeqHttpRequestBase httpRequest_(int type)
		{
			if (consumeType_ == SimConsumeType.Stamina)
				return new SimSeqHttpRequestUserRecoverAp{
					type = type
				};
			else if (consumeType_ == SimConsumeType.Competition)
				return new SimSeqHttpRequestUserRecoverBp{
					type = type
			};
			else
				return null;
		}

		private void recover_(SysCommandRequest request)
		{
			if (consumeType_ == SimConsumeType.Stamina)
			{
				// The stamina value comes from the server's new_val in the response.
				var result = (SimJsonUserRecoverAp)request.result;
				resource = result.new_val;
			}
			if (consumeType_ == SimConsumeType.Competition)
			{
				// The licence refill result is not read; the value is simply set to its max.
				resource = maxResource;
			}
		}

		private string consumeName_()
		{
			return SimItemUtil.GetItemName(consumeItemId_());
		}
		
		private string resourceName_()
		{
			if (consumeType_ == SimConsumeType.Stamina)
				return DRAROTEC.SysTextData.GetText("profile_stamina");
			if (consumeType_ == SimConsumeType.Competition)
				return DRAROTEC.SysTextData.GetText("profile_license");
			return "(不明)";
		}

		/// <summary>
		/// For CP one fixed id is used whatever the resource. For potions the id depends on the
		/// resource, and it is 0 for an unknown type.
		/// </summary>
		private int consumeItemId_()
		{
			// itemType_ 0 means paid CP and 1 means a potion for the current resource.
			if (itemType_ == 0)
				return 10000002;
			else
			{
				if (consumeType_ == SimConsumeType.Stamina)
					return 20000001;
				else if (consumeType_ == SimConsumeType.Competition)
					return 20000002;
				else
					return 0;
			}
		}

		private string consumeNum_(int num)
		{
			return SimItemUtil.GetItemNum(consumeItemId_(), num);
		}

		/// <summary>
		/// Used for both the dialog text and the local deduction. For example, with 25 CP the count
		/// drops to 15 and the confirm shows 25 then 15.
		/// </summary>
		private int refillCost_()
		{
			return itemType_ == 0 ? 10 : 1;
		}

		private SimConsumeType consumeType_;
		private int numConsume_;
		/// <summary>
		/// Set only in phase 0. It is then read by consume, consumeItemId_, refillCost_ and the
		/// request type.
		/// </summary>
		private int itemType_;
	}
}

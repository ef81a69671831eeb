/*
 * Shows a gear awakening's gained ("up") and lost ("down") ability, each as a name label and a
 * type label. The ability name is split at its first colon: the text before it is the name and the
 * text after it is the type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Simulation
{
	public class SimUIEquipAbility	: MonoBehaviour
	{
		[SerializeField] private UILabel _nameUpLabel;
		[SerializeField] private UILabel _typeUpLabel;
		[SerializeField] private Animation _upAnimation;
		[SerializeField] private GameObject _upObject;
		[SerializeField] private UILabel _nameDownLabel;
		[SerializeField] private UILabel _typeDownLabel;
		[SerializeField] private Animation _downAnimation;
		[SerializeField] private GameObject _downObject;
		
		public Animation upAnimation{ get {return _upAnimation;} set {_upAnimation = value; } }	
		public Animation downAnimation{ get {return _downAnimation;} set {_downAnimation = value; } }
		public GameObject upObject{ get {return _upObject;} set {_upObject = value; } }	
		public GameObject downObject{ get {return _downObject;} set {_downObject = value; } }

		/// <summary>
		/// Stops both animations and hides both panels so that neither change shows until it is set
		/// up again.
		/// </summary>
		public void SetupInit()
		{

			_upAnimation.animation.Stop();
			_upObject.SetActive(false);
			
			_downAnimation.animation.Stop();
			_downObject.SetActive(false);
			
		}
		
		public void SetUpAbility(SimJsonGearAwakeBaseData baseData)
		{
			_nameUpLabel.text = GetNameString(baseData.abilityName);
			_typeUpLabel.text = GetTypeString(baseData.abilityName);
		}
		
		public void SetDownAbility(SimJsonGearAwakeBaseData baseData)
		{ 
			_nameDownLabel.text = GetNameString(baseData.abilityName);
			_typeDownLabel.text = GetTypeString(baseData.abilityName);
		}
		
		public string GetNameString(string orgStr)
		{
			// With "A:B" the name is "A". With no colon, `IndexOf` returns -1 and `Remove(-1)`
			// throws, so the catch returns the whole string. A null string throws before the try
			// and is not caught.
			int cutPoint = orgStr.IndexOf(":");
			string returnStr = string.Empty;
			try
			{
				returnStr = orgStr.Remove(cutPoint);
			}
			catch (Exception)
			{
				return orgStr;
			}

			return returnStr;
		}
		
		public string GetTypeString(string orgStr)
		{
			int cutPoint = ":".Length;
			int endPoint = orgStr.IndexOf(":");
			string returnStr = string.Empty;

			try
			{
				// With "A:B", `endPoint` is 1 and two characters are removed, leaving "B". With no
				// colon, `endPoint + cutPoint` is 0, so the string comes back unchanged and no
				// exception is thrown.
				returnStr = orgStr.Remove(0, endPoint + cutPoint);
			}
			catch (Exception)
			{
				return orgStr;
			}
			
			return returnStr;
		}
	}
}

/*
 * Row cell holding two degree cells. Row n shows list entries 2n on the left and 2n+1 on the
 * right, so row 3 shows entries 6 and 7. A right cell past the end of an odd-length list hides
 * itself through its own WrapSetup.
 */
using UnityEngine;

namespace Simulation
{
	public class SimOptionHunterDegreeBar : SimUICell
	{
		[SerializeField]
		SimOptionHunterDegree _degreeLeft;
		public SimOptionHunterDegree degreeCellLeft
		{
			get { return _degreeLeft; }
			set { _degreeLeft = value; }
		}

		[SerializeField]
		SimOptionHunterDegree _degreeRight;
		public SimOptionHunterDegree degreeCellRight
		{
			get { return _degreeRight; }
			set { _degreeRight = value; }
		}
		
		public override void WrapSetup(int cellNo, int listIndex)
		{
			base.WrapSetup(cellNo, listIndex);

			_degreeLeft.WrapSetup(cellNo * 2, listIndex * 2);
			_degreeRight.WrapSetup(cellNo * 2 + 1, listIndex * 2 + 1);
		}
	}
}

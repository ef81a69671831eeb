/*
 * Base for sequences whose subclasses build response objects; it calls the base constructor with
 * an empty array and stores an additive flag and a response object.
 */
namespace DRAROTEC
{
    public class SimSeqHttpDummyServerBase : SysSequenceBase
    {
		public SimSeqHttpDummyServerBase() : base(new object[0])
		{
		}

		public bool isAdditive
		{
			get	{ return isAdditive_;  }
			set	{ isAdditive_ = value; }
		}

		public object serverResponse
		{
			get	{ return serverResponse_;  }
			set	{ serverResponse_ = value; }
		}

		private bool isAdditive_;
		private object serverResponse_;
    }
}

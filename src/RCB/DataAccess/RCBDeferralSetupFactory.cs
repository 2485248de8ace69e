/*
 * Abstract factory that exposes the data session and loads the deferral-setup object without
 * taking a key.
 */
using RCB.DataAccess;

namespace RCB.DataAccess
{
	public abstract class RCBDeferralSetupFactory
	{
        protected RCBDeferralSetupFactory()
        {
        }

		public abstract RCBDataSession RCBDataSession {get;}

		public abstract RCBDeferralSetup Load();
	}
}

/*
 * Abstract contract for creating, loading and saving deferral profile groups and for exposing the
 * owning data session.
 */
namespace RCB.DataAccess
{
    public abstract class RCBDeferralProfileGroupFactory
    {
        public abstract RCBDeferralProfileGroup New();
        public abstract RCBDeferralProfileGroup Load(string deferralProfileGroupId);
        public abstract void Save(RCBDeferralProfileGroup deferralProfileGroup);
        public abstract RCBDataSession RCBDataSession { get; }
    }
}

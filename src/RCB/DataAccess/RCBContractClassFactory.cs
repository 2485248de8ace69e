/*
 * Abstract factory for contract-class objects: subclasses expose the data session, create new
 * objects, load one by contract-class id and save them.
 */
using Jalvanix.DexToNET;
using RCB.DataAccess;

namespace RCB.DataAccess
{
	public abstract class RCBContractClassFactory
	{
        protected RCBContractClassFactory()
        {
        }

		public abstract RCBDataSession RCBDataSession {get;}

		public abstract RCBContractClass New();
		public abstract RCBContractClass Load(string contractClassId);
		public abstract void Save(RCBContractClass contractClass);
	}
}

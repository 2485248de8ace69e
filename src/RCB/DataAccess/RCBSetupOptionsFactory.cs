using RCB.DataAccess.Dex;

namespace RCB.DataAccess
{
    /// <summary>
    /// An abstract factory class for loading and saving <see cref="!:RCB.DataAccess.RCBSetupOptions">RCBSetupOptions</see> class instances.
    /// </summary>
    public abstract class RCBSetupOptionsFactory
    {
        /// <summary>
        /// The RCBDataSession this options class.
        /// </summary>
        public abstract RCBDataSession RCBDataSession { get; }
        /// <summary>
        /// Creates a new instance of an <see cref="!:RCB.DataAccess.RCBSetupOptions">RCBSetupOptions</see> class. New instances are already
        /// persisted to the database.
        /// </summary>
        /// <returns>A new instance of an <see cref="!:RCB.DataAccess.RCBSetupOptions">RCBSetupOptions</see> class.</returns>

        public abstract RCBSetupOptions New();

        /// <summary>
        /// Loads an <see cref="!:RCB.DataAccess.RCBSetupOptions">RCBSetupOptions</see> class.
        /// </summary>
        /// <returns>A populated instance of an RCBSetupOptions</returns>
        public abstract RCBSetupOptions Load();

        /// <summary>
        /// Saves a given <see cref="!:RCB.DataAccess.RCBSetupOptions">RCBSetupOptions</see> class to the database.
        /// </summary>
        /// <param name="options">An instance of an RCBSetupOptions</param>
        abstract public void Save(RCBSetupOptions options);                                 

        /// <summary>
        /// Reserves the next contract number to use, but does not save the contract to the database. This only
        /// works if the system is set to auto-generate the contract number.
        /// </summary>
        /// <returns>A new contract number</returns>
        /// <remarks>Should be used with <see cref="!:RCB.DataAccess.RCBSetupOptionsFactory.ReleaseNextContractNumber">ReleaseNextContractNumber</see></remarks>
        public abstract string ReserveNextContractNumber();

        /// <summary>
        /// Releases the given contract if the number given is still in use. If it is not in use then this decrements the latest contract number.
        /// </summary>
        /// <param name="releaseContractNumber">A contract number that is no longer being used.</param>
        /// <remarks>Do not use this method to release a contract after it has been saved.</remarks>
        public abstract void ReleaseNextContractNumber(string releaseContractNumber);
    }
}

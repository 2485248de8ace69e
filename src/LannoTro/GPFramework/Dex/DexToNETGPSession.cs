using System;
using System.Data;
using Jalvanix.DexToNET;

namespace LannoTro.GPFramework.Dex
{
    /// <summary>
    /// The GP session of the host that DexToNET reaches: the user and user date come from the
    /// main product's globals, the company database from the host's connection.
    /// </summary>
    public class DexToNETGPSession : GPSession
    {
        private DexApplication _hostApplication;
        private readonly Company _company;

        public DexToNETGPSession(DexApplication hostApplication)
        {
            if (hostApplication == null)
            {
                throw new ArgumentNullException("hostApplication");
            }
            _hostApplication = hostApplication;
            _company = new Company(OpenConnection, delegate { return (string)Global("Account Segment Seperator"); });
        }

        private object Global(string name)
        {
            return _hostApplication.MainProduct.Globals[name].Value;
        }

        private IDbConnection OpenConnection()
        {
            IDbConnection connection = _hostApplication.CreateDbConnection(DefaultDb.GreatPlains);
            connection.Open();
            return connection;
        }

        public override Company CurrentCompany
        {
            get { return _company; }
        }

        public override User CurrentUser
        {
            get { return new User(((string)Global("User ID")).Trim()); }
        }

        public override DateTime CurrentUserDate
        {
            get { return (DateTime)Global("User Date"); }
        }

        public override Currencies Currencies
        {
            get { return _company.SystemCurrencies; }
        }

        public override SystemErrorMessages SystemErrorMessages
        {
            get { return new SystemErrorMessages(_hostApplication.MainProduct.GetMessage); }
        }

        /// <summary>
        /// Lets go of the host; the host application itself belongs to the caller.
        /// </summary>
        public override void Dispose()
        {
            _hostApplication = null;
        }
    }
}

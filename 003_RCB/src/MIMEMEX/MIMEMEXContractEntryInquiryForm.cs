using System.Windows.Forms;
using DevExpress.XtraBars;
using LannoTro.GPFramework;
using MIMEMEX.DataAccess;
using LannoTro.ActivityTracking;
using DevExpress.XtraEditors;
using Jalvanix.DexToNET;
using DevExpress.XtraEditors.Repository;

namespace MIMEMEX
{
    public partial class MIMEMEXContractEntryFormInquiry : MIMEMEXBaseForm
    {
	static MIMEMEXContractEntryFormInquiry()
	{
	}

	/// <summary>
	/// Signatures for callbacks that hand a contract, or a request to open a note, to a method on
	/// this form.
	/// </summary>
	private delegate void ContractHandler(MIMEMEX.DataAccess.MIMEMEXContract contract);
	private delegate void OpenNoteHandler();
    }
   
    
}

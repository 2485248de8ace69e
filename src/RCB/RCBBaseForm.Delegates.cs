using System.Windows.Forms;
using DevExpress.XtraBars;
using LannoTro.GPFramework;
using RCB.DataAccess;
using LannoTro.ActivityTracking;
using DevExpress.XtraEditors;
using Jalvanix.DexToNET;
using DevExpress.XtraEditors.Repository;

namespace RCB
{
    public partial class RCBBaseForm
    {
	static RCBBaseForm()
	{
	}

	/// <summary>
	/// Signatures for callbacks that hand a contract, or a request to open a note, to a method on
	/// the deriving form.
	/// </summary>
	protected delegate void ContractHandler(RCB.DataAccess.RCBContract contract);
	protected delegate void OpenNoteHandler();
    }
   
    
}

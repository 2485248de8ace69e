using System;
using System.Windows.Forms;

namespace Jalvanix.DexToNET.Forms
{
	/// <summary>
	/// A Windows Forms form shown inside the host, in place of the host window that was active
	/// when it was shown (its ContainerWindow).
	/// </summary>
	public class DexMDIChildForm : Form
	{
		DexWindow _containerWindow;

		public event EventHandler LoadingInHostApplication;
		public event EventHandler LoadedInHostApplication;

		public DexWindow ContainerWindow
		{
			get { return _containerWindow; }
		}

		public void Show(DexApplication hostApplication)
		{
			_containerWindow = hostApplication.ActiveWindow;
			if (LoadingInHostApplication != null)
			{
				LoadingInHostApplication(this, EventArgs.Empty);
			}
			Form mainForm = hostApplication.Runtime.MainForm;
			if (mainForm != null && mainForm.IsMdiContainer)
			{
				MdiParent = mainForm;
			}
			Show();
			if (LoadedInHostApplication != null)
			{
				LoadedInHostApplication(this, EventArgs.Empty);
			}
		}
	}
}

/*
 * Shows messages modal over the host's main window, taken from the runtime's MainForm. The
 * DexProduct overloads forward to the DexApplication ones through product.Application. The
 * MessageBox overloads pass an empty caption. The caption overloads all go through Ask, which
 * builds a fixed-size dialog with a label and one button per non-empty caption, then maps the
 * chosen button's position back to AskDialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvanix.DexToNET
{
	/// <summary>
	/// The button chosen in an ask dialog, by position; several names stand for one button.
	/// </summary>
	public enum AskDialogResult
	{
		/// <summary>
		/// Each value must equal its button's position, because Ask casts the dialog's result
		/// straight back to this enum.
		/// </summary>
		Button1 = 1,
		Button2 = 2,
		Button3 = 3,
		Btn1 = Button1,
		LeftButton = Button1,
		Yes = Button1,
		Save = Button1,
		Btn2 = Button2,
		RightButton = Button2,
		No = Button2,
		Discard = Button2,
		Cancel = Button3
	}

	/// <summary>
	/// Messages shown over the host's main window: a plain message box, or an ask dialog with up
	/// to three buttons captioned by the caller (an empty caption leaves the button out).
	/// </summary>
	public static class DexMessageBox
	{
		public static DialogResult Show(DexApplication application, string text)
		{
			return MessageBox.Show(application.Runtime.MainForm, text);
		}

		public static DialogResult Show(DexProduct product, string text)
		{
			return Show(product.Application, text);
		}

		public static DialogResult Show(DexApplication application, string text, MessageBoxButtons buttons)
		{
			return MessageBox.Show(application.Runtime.MainForm, text, "", buttons);
		}

		public static DialogResult Show(DexProduct product, string text, MessageBoxButtons buttons)
		{
			return Show(product.Application, text, buttons);
		}

		public static DialogResult Show(DexApplication application, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(application.Runtime.MainForm, text, "", buttons, icon);
		}

		public static DialogResult Show(DexProduct product, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(product.Application, text, buttons, icon);
		}

		public static AskDialogResult Show(DexApplication application, string text, string button1, string button2)
		{
			// The empty third caption makes Ask leave the third button out.
			return Ask(application, text, button1, button2, "");
		}

		public static AskDialogResult Show(DexProduct product, string text, string button1, string button2)
		{
			return Ask(product.Application, text, button1, button2, "");
		}

		public static AskDialogResult Show(DexApplication application, string text, string button1, string button2, string button3)
		{
			return Ask(application, text, button1, button2, button3);
		}

		public static AskDialogResult Show(DexProduct product, string text, string button1, string button2, string button3)
		{
			return Ask(product.Application, text, button1, button2, button3);
		}

		/// <summary>
		/// A caption at index i always yields result i+1, even when earlier captions are skipped.
		/// For example, captions ("", "No") show one button at the left edge, and clicking it
		/// returns Button2.
		/// </summary>
		static AskDialogResult Ask(DexApplication application, string text, params string[] captions)
		{
			using (Form dialog = new Form())
			{
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.MinimizeBox = false;
				dialog.MaximizeBox = false;
				dialog.ShowInTaskbar = false;
				dialog.ClientSize = new Size(400, 130);
				dialog.ControlBox = false;

				Label label = new Label();
				label.Text = text;
				label.SetBounds(12, 12, 376, 70);
				dialog.Controls.Add(label);

				// Each shown button moves the next one 128 pixels right (120 wide plus an 8-pixel
				// gap), so skipped captions leave no hole. With three buttons, the last ends at 12
				// + 256 + 120 = 388, inside the 400-wide client area.
				int left = 12;
				for (int i = 0; i < captions.Length; i++)
				{
					if (string.IsNullOrEmpty(captions[i]))
					{
						continue;
					}
					Button button = new Button();
					button.Text = captions[i];
					button.SetBounds(left, 92, 120, 26);
					// The dialog's result carries the button's position (1 OK, 2 Cancel, 3 Abort: values
					// a form accepts).
					button.DialogResult = (DialogResult)(i + 1);
					dialog.Controls.Add(button);
					left += 128;
				}

				DialogResult result = dialog.ShowDialog(application.Runtime.MainForm);
				// DialogResult goes through int because the two enums share only their numeric
				// values.
				return (AskDialogResult)(int)result;
			}
		}
	}
}

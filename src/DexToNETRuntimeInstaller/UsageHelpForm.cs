/*
 * Builds a fixed-size help dialog whose single label spells out the command-line syntax, switches
 * and return codes, with one OK button that closes it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DexToNETRuntimeInstaller
{
      // The dialog shown for /? and /help: the switches, the paths and the return codes.
      public class UsageHelpForm : Form
      {
            public UsageHelpForm()
            {
                  Text = Application.ProductName + " - Usage";
                  ClientSize = new Size(560, 290);
                  FormBorderStyle = FormBorderStyle.FixedDialog;
                  MaximizeBox = false;
                  MinimizeBox = false;
                  StartPosition = FormStartPosition.CenterScreen;

                  Label usage = new Label();
                  // A monospace font keeps the switch descriptions lined up in columns.
                  usage.Font = new Font(FontFamily.GenericMonospace, 9);
                  usage.SetBounds(12, 12, 536, 234);
                  usage.Text =
                        "Installs the DexToNET runtime into " + Program.RuntimeDescription + " folders.\n\n" +
                        Path.GetFileNameWithoutExtension(Application.ExecutablePath) + " [/?] [/s] [/a] [path[;path...]]\n\n" +
                        "  /?, /help  Show this help.\n" +
                        "  /s         Silent mode: install into the given paths without\n" +
                        "             showing any window.\n" +
                        "  /a         Install into every registered and every earlier\n" +
                        "             installed " + Program.RuntimeDescription + " folder.\n" +
                        "  path       A folder to install into; several are joined by \";\".\n" +
                        "             A valid path implies /s; invalid paths are dropped.\n" +
                        "Switches may also start with \"-\".\n\n" +
                        "Return codes:\n" +
                        "   0  Installation succeeded.\n" +
                        "  -1  Canceled, or help shown.\n" +
                        "  -2  Configuration or installation error.";

                  Button okButton = new Button();
                  okButton.Text = "OK";
                  okButton.SetBounds(468, 254, 80, 24);
                  // Setting DialogResult makes the button close the form when it is shown with
                  // ShowDialog, without needing a Click handler.
                  okButton.DialogResult = DialogResult.OK;

                  // Enter and Esc both press the one OK button.
                  AcceptButton = okButton;
                  CancelButton = okButton;
                  Controls.AddRange(new Control[] { usage, okButton });
            }
      }
}

/*
 * Shows a dialog listing candidate runtime folders, all ticked, built from Program's registered
 * and earlier-installed paths. The user can untick entries, or add other folders by typing or
 * browsing. The constructor empties Program.SelectedRuntimePaths, so that shared list holds only
 * what this form puts into it. The OK handler copies the ticked entries there, while Cancel or
 * closing the window leaves it empty. Typed folders are normalized and checked with Program's
 * helpers before they join the list.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace DexToNETRuntimeInstaller
{
      // Lets the user choose the runtime folders to install into. OK puts the checked folders into
      // Program.SelectedRuntimePaths; Cancel leaves it empty.
      public class PathSelectionForm : Form
      {
            /// <summary>
            /// Holds every candidate folder; whatever is ticked here when OK is pressed becomes the
            /// selection.
            /// </summary>
            CheckedListBox pathList = new CheckedListBox();
            TextBox folderText = new TextBox();

            public PathSelectionForm()
            {
                  Text = Application.ProductName;
                  ClientSize = new Size(560, 320);
                  FormBorderStyle = FormBorderStyle.FixedDialog;
                  MaximizeBox = false;
                  StartPosition = FormStartPosition.CenterScreen;

                  Label label = new Label();
                  label.Text = "Select the " + Program.RuntimeDescription + " folders to install DexToNET into:";
                  label.SetBounds(12, 12, 536, 20);

                  StringCollection paths = new StringCollection();
                  // What /a selected is every known folder, listed ticked below; the form starts over.
                  Program.SelectedRuntimePaths.Clear();
                  // Registered folders come first, then earlier-installed ones, each passed
                  // through Program.CaseSensitiveAdd into one collection; the list is then filled
                  // from that collection with every item ticked.
                  foreach (string path in Program.RegisteredDexterityPaths)
                        Program.CaseSensitiveAdd(paths, path);
                  foreach (string path in Program.ExistingDexToNETPaths)
                        Program.CaseSensitiveAdd(paths, path);
                  foreach (string path in paths)
                        pathList.Items.Add(path, true);
                  // A single click toggles the tick, instead of a first click that only selects.
                  pathList.CheckOnClick = true;
                  pathList.SetBounds(12, 36, 536, 190);

                  Label folderLabel = new Label();
                  folderLabel.Text = "Other " + Program.RuntimeDescription + " folder:";
                  folderLabel.SetBounds(12, 238, 536, 20);
                  folderText.SetBounds(12, 260, 364, 22);

                  Button browseButton = new Button();
                  browseButton.Text = "Browse...";
                  browseButton.SetBounds(384, 259, 80, 24);
                  browseButton.Click += BrowseButton_Click;

                  Button addButton = new Button();
                  addButton.Text = "Add";
                  addButton.SetBounds(468, 259, 80, 24);
                  addButton.Click += AddButton_Click;

                  Button okButton = new Button();
                  okButton.Text = "OK";
                  okButton.SetBounds(384, 290, 80, 24);
                  okButton.Click += OkButton_Click;

                  Button cancelButton = new Button();
                  cancelButton.Text = "Cancel";
                  cancelButton.SetBounds(468, 290, 80, 24);
                  // Closing here leaves SelectedRuntimePaths empty, because the constructor
                  // cleared it.
                  cancelButton.Click += delegate { Close(); };

                  // Esc triggers the same close as the Cancel button.
                  CancelButton = cancelButton;
                  Controls.AddRange(new Control[] { label, pathList, folderLabel, folderText, browseButton, addButton, okButton, cancelButton });
            }

            void BrowseButton_Click(object sender, EventArgs e)
            {
                  using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                              folderText.Text = dialog.SelectedPath;
            }

            void AddButton_Click(object sender, EventArgs e)
            {
                  // Quotes are stripped and a trailing backslash is added before validation, so a
                  // pasted "C:\Dex" becomes C:\Dex\ .
                  string path = Program.EnsureTrailingBackslash(Program.RemoveDoubleQuotes(folderText.Text.Trim()));
                  if (!Program.IsValidRuntimePath(path))
                  {
                        // The warning quotes the text as typed, not the normalized path.
                        MessageBox.Show("\"" + folderText.Text + "\" is not a supported " + Program.RuntimeDescription + " folder.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                  }
                  // A folder that is already listed is just ticked again; the match ignores case
                  // and trailing backslashes, so a typed C:\Dex\ counts as the listed c:\dex.
                  for (int i = 0; i < pathList.Items.Count; i++)
                        if (((string)pathList.Items[i]).TrimEnd('\\').ToLower() == path.TrimEnd('\\').ToLower())
                        {
                              pathList.SetItemChecked(i, true);
                              folderText.Text = "";
                              return;
                        }
                  // Items.Add returns the new item's index, which is used to tick it.
                  pathList.SetItemChecked(pathList.Items.Add(path), true);
                  folderText.Text = "";
            }

            void OkButton_Click(object sender, EventArgs e)
            {
                  // Only ticked entries are copied, so known folders the user unticked stay out of
                  // the selection.
                  foreach (string path in pathList.CheckedItems)
                        Program.CaseSensitiveAdd(Program.SelectedRuntimePaths, path);
                  Close();
            }
      }
}

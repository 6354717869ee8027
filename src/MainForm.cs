/*
 * Lays out labelled input fields and status displays top-down in one panel, and on Create runs a
 * FileCreator over the root folder in a fixed order: make the directories, copy the .hex file,
 * write the .ATS and UNITS.TXT files, one calibration file per analogue input, then BUILD.CAL. All
 * five status displays are cleared at the start of each click and then ticked as each stage
 * finishes. If make_directories returns false, the run stops early and is marked failed. Any
 * exception also marks it failed and shows its message.
 */
using System;
using System.Windows.Forms;

namespace Configgerator
{
	/// <summary>
	/// Main window: Create writes the card's files under the root folder and shows how far it got.
	/// </summary>
	internal class MainForm : Form
	{
		internal TextBox txt_root = new TextBox();
		internal TextBox txt_hex = new TextBox();
		internal TextBox txt_username = new TextBox();
		internal TextBox txt_password = new TextBox();
		internal TextBox txt_apn = new TextBox();
		internal NumericUpDown num_inputs = new NumericUpDown();
		internal CheckBox chk_replace = new CheckBox();
		internal TextBox txt_build = new TextBox();
		internal Button btn_create = new Button();
		internal chkdisplay chk_folders = new chkdisplay();
		internal chkdisplay chk_copied = new chkdisplay();
		internal chkdisplay chk_written = new chkdisplay();
		internal rbndisplay rbn_done = new rbndisplay();
		internal rbndisplay rbn_failed = new rbndisplay();
		FlowLayoutPanel panel = new FlowLayoutPanel();
		
		public MainForm()
		{
			Text = "Configgerator";
			Width = 420;
			panel.Dock = DockStyle.Fill;
			panel.FlowDirection = FlowDirection.TopDown;
			Controls.Add(panel);
			// Height only takes effect on a multiline TextBox, so Multiline must be set first.
			txt_build.Multiline = true;
			txt_build.Height = 60;
			add("Root folder", txt_root);
			add("App code (.hex)", txt_hex);
			add("Username", txt_username);
			add("Password", txt_password);
			add("APN", txt_apn);
			add("Analogue inputs", num_inputs);
			add("Replace calibration", chk_replace);
			add("BUILD.CAL", txt_build);
			add("Create", btn_create);
			add("Folders made", chk_folders);
			add("App code copied", chk_copied);
			add("Files written", chk_written);
			add("Done", rbn_done);
			add("Failed", rbn_failed);
			btn_create.Click += create_click;
		}
		
		/// <summary>
		/// Any ButtonBase control shows the caption as its own text. Every other control gets a
		/// separate Label added just before it.
		/// </summary>
		void add(string text, Control control)
		{
			if (control is ButtonBase)
			{
				control.Text = text;
				control.AutoSize = true;
			}
			else
			{
				Label label = new Label();
				label.Text = text;
				panel.Controls.Add(label);
			}
			panel.Controls.Add(control);
		}
		
		void create_click(object sender, EventArgs e)
		{
			// Clear these so a second click doesn't show ticks left over from the previous run.
			chk_folders.Checked = false;
			chk_copied.Checked = false;
			chk_written.Checked = false;
			rbn_done.Checked = false;
			rbn_failed.Checked = false;
			
			try
			{
				FileCreator creator = new FileCreator(txt_root.Text);
				
				chk_folders.Checked = creator.make_directories();
				
				if (!chk_folders.Checked)
				{
					rbn_failed.Checked = true;
					return;
				}
				
				creator.copy_app_code(txt_hex.Text);
				chk_copied.Checked = true;
				creator.make_mdmcfg_ats(txt_username.Text, txt_password.Text);
				creator.make_postreg_ats(txt_apn.Text);
				creator.make_units_txt();
				
				// The loop runs from 1 up to Value inclusive. With Value 2 it writes inputs 1 and
				// 2, and with Value 0 it writes none.
				for (int n = 1; n <= num_inputs.Value; n++)
				{
					creator.make_default_ana_cal(n, chk_replace.Checked);
				}
				
				creator.make_build_cal(txt_build.Text);
				// This is only reached after BUILD.CAL is written. An exception before this point
				// leaves it unticked, with Failed set instead.
				chk_written.Checked = true;
				rbn_done.Checked = true;
			}
			catch (Exception ex)
			{
				rbn_failed.Checked = true;
				MessageBox.Show(ex.Message, Text);
			}
		}
	}
}

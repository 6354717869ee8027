/*
 * xUnit tests that drive MainForm through its internal controls. Each test fills the fields,
 * clicks Create, and reads the produced files back from a random temp root. The tests check the
 * file contents, and that a rerun keeps an edited calibration file unless Replace is ticked. They
 * also check that a root that is an existing file fails at the folder stage, and that user clicks
 * leave the status displays unchanged.
 */
using System;
using System.IO;
using System.Reflection;
using Configgerator;
using Xunit;

public class MainFormTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets its own unused root path.
	/// </summary>
	string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	string[] default_cal = { "// Line 1=voltage, 2=current, 3=Diff mV.", "2.5 0 6.1737 0 12.342 0", "25 0", "0 0.001655 0" };
	
	MainForm create(string hex, bool replace)
	{
		// The .hex source sits beside the root folder, not inside it.
		File.WriteAllText(root + ".hex", hex);
		MainForm form = new MainForm();
		// PerformClick does nothing unless the button can be selected, which needs the form to be
		// shown.
		form.Show();
		form.txt_root.Text = root;
		form.txt_hex.Text = root + ".hex";
		form.txt_username.Text = "user";
		form.txt_password.Text = "pass";
		form.txt_apn.Text = "apn";
		form.num_inputs.Value = 2;
		form.chk_replace.Checked = replace;
		form.txt_build.Text = "build";
		form.btn_create.PerformClick();
		return form;
	}
	
	string[] lines(params string[] names)
	{
		return File.ReadAllLines(Path.Combine(root, Path.Combine(names)));
	}
	
	[Fact]
	public void create_writes_every_file()
	{
		MainForm form = create("one", false);
		Assert.Equal(new[] { "one" }, lines("APP.HEX"));
		Assert.Equal(new[] { "at#userid=\"user\"", "at#passw=\"pass\"", "at#sktsav" }, lines("CONFIG", "MDMCFG.ATS"));
		Assert.Equal(new[] { "AT+CMEE=2;+cgdcont=1,\"IP\",\"apn\",\"0.0.0.0\",0,0" }, lines("CONFIG", "POSTREG.ATS"));
		string[] units = lines("CONFIG", "UNITS.TXT");
		// UNITS.TXT is expected to have 38 lines, starting with an empty line.
		Assert.Equal(38, units.Length);
		Assert.Equal(new[] { "", "l/s", "cfm" }, new[] { units[0], units[1], units[37] });
		Assert.Equal(default_cal, lines("SYSTEM", "CAL", "ANA01.CAL"));
		Assert.Equal(default_cal, lines("SYSTEM", "CAL", "ANA02.CAL"));
		Assert.Equal(new[] { "build" }, lines("SYSTEM", "CAL", "BUILD.CAL"));
		Assert.True(form.chk_folders.Checked && form.chk_copied.Checked && form.chk_written.Checked && form.rbn_done.Checked);
	}
	
	[Fact]
	public void create_again_keeps_edited_calibration_unless_replaced()
	{
		create("one", false);
		File.WriteAllText(Path.Combine(root, "SYSTEM", "CAL", "ANA01.CAL"), "edited");
		create("two", false);
		Assert.Equal(new[] { "two" }, lines("APP.HEX"));
		Assert.Equal(new[] { "edited" }, lines("SYSTEM", "CAL", "ANA01.CAL"));
		create("two", true);
		Assert.Equal(default_cal, lines("SYSTEM", "CAL", "ANA01.CAL"));
	}
	
	[Fact]
	public void root_that_is_a_file_fails()
	{
		// A file already sitting at the root path stops the folders from being made, so Create
		// must stop with Failed set.
		File.WriteAllText(root, "");
		MainForm form = create("one", false);
		Assert.True(form.rbn_failed.Checked);
		Assert.False(form.chk_folders.Checked);
	}
	
	[Fact]
	public void clicks_leave_displays_as_code_set_them()
	{
		MainForm form = new MainForm();
		form.Show();
		// OnClick is protected, so reflection is used to call it on the check display as a click
		// would.
		MethodInfo on_click = typeof(chkdisplay).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
		// Both states are tried, to show a click neither sets nor clears a display.
		foreach (bool state in new[] { true, false })
		{
			form.rbn_done.Checked = state;
			form.chk_folders.Checked = state;
			form.rbn_done.PerformClick();
			on_click.Invoke(form.chk_folders, new object[] { EventArgs.Empty });
			Assert.Equal(state, form.rbn_done.Checked);
			Assert.Equal(state, form.chk_folders.Checked);
		}
	}
}

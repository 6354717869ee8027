/*
 * Radio button and check box whose empty OnClick skips the base handling, so a click neither
 * changes the check state nor raises Click.
 */
using System;
using System.Windows.Forms;

namespace Configgerator
{
	public class rbndisplay : System.Windows.Forms.RadioButton
	{
		protected override void OnClick (System.EventArgs e)
		{
		}
	}
	
	public class chkdisplay : System.Windows.Forms.CheckBox
	{
		protected override void OnClick (System.EventArgs e)
		{
		}
	}
}

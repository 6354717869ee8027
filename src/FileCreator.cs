/*
 * Builds a folder tree under a root path and writes fixed-format text files into it: CONFIG for
 * modem and unit settings, SYSTEM\CAL for calibration files, and APP.HEX at the root. The
 * constructor stores the root without a trailing backslash, so each method can append a
 * backslash-led name without doubling it. Call make_directories before the file writers, because
 * File.CreateText throws when the target folder is missing.
 */
using System.IO;

namespace Configgerator
{
	internal class FileCreator
	{
		/// <summary>
		/// Root folder with no trailing backslash; every output path is built by appending to it.
		/// </summary>
		string path;
		
		public FileCreator(string root)
		{
			path = root;
			// Root must be non-empty or this index throws; only one trailing backslash is removed,
			// so "D:\" becomes "D:".
			if (path[path.Length-1] == '\\')
			{
				path = path.Substring(0, path.Length-1);
			}
		}
		
		public void copy_app_code(string hex_file)
		{
			// Overwrites any existing APP.HEX at the root.
			File.Copy(hex_file, path + "\\APP.HEX", true);
		}
		
		public bool make_directories()
		{
			string folder;
			
			try
			{
				folder = path + "\\CONFIG";
				
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
				
				folder = path + "\\SYSTEM";
				
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
				
				// Extends the SYSTEM path above, giving SYSTEM\CAL.
				folder = folder + "\\CAL";
				
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
			}
			catch
			{
				// Any failure reports false, and folders already created stay in place.
				return false;
			}
			return true;
		}
		
		public void make_mdmcfg_ats(string username, string password)
		{
			// Replaces any existing file; username and password go between quotes exactly as
			// given.
			StreamWriter sw = File.CreateText(path + "\\CONFIG\\MDMCFG.ATS");
			
			sw.WriteLine("at#userid=\"" + username + "\"\r\nat#passw=\"" + password + "\"\r\nat#sktsav");
			
			sw.Close();
		}
		
		public void make_postreg_ats(string apn)
		{
			StreamWriter sw = File.CreateText(path + "\\CONFIG\\POSTREG.ATS");
			
			sw.WriteLine("AT+CMEE=2;+cgdcont=1,\"IP\",\"" + apn + "\",\"0.0.0.0\",0,0");
			
			sw.Close();
		}
		
		public void make_units_txt()
		{
			StreamWriter sw = File.CreateText(path + "\\CONFIG\\UNITS.TXT");
			
			// The empty first line and the blank-padded lines are kept as written, which holds
			// each unit at its line position.
			sw.WriteLine("");
			sw.WriteLine("l/s");
			sw.WriteLine("l/h");
			sw.WriteLine("cu.m/h");
			sw.WriteLine("m");
			sw.WriteLine("Bar");
			sw.WriteLine("mm");
			sw.WriteLine("mBar");
			sw.WriteLine("Cu.m");
			sw.WriteLine("l");
			sw.WriteLine("mg/l");
			sw.WriteLine("Hazen");
			sw.WriteLine("NTU");
			sw.WriteLine("Deg.C");
			sw.WriteLine("Deg.F");
			sw.WriteLine("Kelvin");
			sw.WriteLine("mm/h");
			sw.WriteLine("mm/d");
			sw.WriteLine("uS");
			sw.WriteLine("mS");
			sw.WriteLine("V");
			sw.WriteLine("Cu.m/s");
			sw.WriteLine("M.l/d");
			sw.WriteLine("USgpm");
			sw.WriteLine("USgph");
			sw.WriteLine("USMgpd");
			sw.WriteLine("gal");
			sw.WriteLine("Ml");
			sw.WriteLine("kPa");
			sw.WriteLine("psi");
			sw.WriteLine("   ");
			sw.WriteLine("cm");
			sw.WriteLine("   ");
			sw.WriteLine("mA");
			sw.WriteLine("USgps");
			sw.WriteLine("USgpd");
			sw.WriteLine("cfs");
			sw.WriteLine("cfm");
			
			sw.Close();
		}
		
		public void make_default_ana_cal(int n, bool create)
		{
			// Two-digit index: n=3 gives ANA03.CAL and n=12 gives ANA12.CAL.
			string filename = path + "\\SYSTEM\\CAL\\ANA" + n.ToString("00") + ".CAL";
			
			// An existing file is kept unless create is true.
			if (!File.Exists(filename) || create)
			{
				StreamWriter sw = File.CreateText(filename);
				
				sw.WriteLine("// Line 1=voltage, 2=current, 3=Diff mV.");
				sw.WriteLine("2.5 0 6.1737 0 12.342 0");
				sw.WriteLine("25 0");
				sw.WriteLine("0 0.001655 0");
				
				sw.Close();
			}
		}
		
		public void make_build_cal(string contents)
		{
			StreamWriter sw = File.CreateText(path + "\\SYSTEM\\CAL\\BUILD.CAL");
			// Contents are written as given, with a line break appended.
			sw.WriteLine(contents);
			sw.Close();
		}
	}
}

/*
 * Holds a macro string and a team-only flag as two read-write properties visible only inside the
 * assembly.
 */
namespace WelmeTix.Controls
{
	/// <summary>
	/// Summary description for Macro.
	/// </summary>
	public class Macro
	{
		private string macroString;
		private bool teamOnly;
		internal string MacroString
		{
			get{ return macroString;}
			set{ macroString = value;}
		}
		internal bool TeamOnly
		{
			get{ return teamOnly;}
			set{ teamOnly = value;}
		}		
	}
}

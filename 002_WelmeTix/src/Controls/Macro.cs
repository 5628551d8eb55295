namespace WelmeTix.Controls
{
	/// <summary>
	/// Summary description for Macro.
	/// </summary>
	public class Macro
	{
		/// <summary>
		/// Plain data holder: a new instance has a null text and TeamOnly false, and nothing
		/// validates either value.
		/// </summary>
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

using Microsoft.Win32 ;
using System.Runtime.CompilerServices ;
using Microsoft.VisualC ;

namespace D3DCaps
{
public class Caps
{
	/// <summary>
	/// Starts empty, so callers get "" until something assigns it.
	/// </summary>
	private static string m_AdapterIdentifier = "";

	/// <summary>
	/// Static; never returns null while the field keeps its initializer.
	/// </summary>
	public static string GetAdapterName()
	{
		return( m_AdapterIdentifier );
	}
}
}

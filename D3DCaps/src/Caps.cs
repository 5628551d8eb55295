/*
 * Keeps one static adapter identifier string and returns it on request.
 */
using Microsoft.Win32 ;
using System.Runtime.CompilerServices ;
using Microsoft.VisualC ;

namespace D3DCaps
{
public class Caps
{
	private static string m_AdapterIdentifier = "";

	/// <summary>
	/// Every caller reads the same shared static field; no instance is needed.
	/// </summary>
	public static string GetAdapterName()
	{
		return( m_AdapterIdentifier );
	}
}
}

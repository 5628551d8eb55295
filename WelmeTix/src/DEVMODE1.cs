/*
 * Defines a struct whose fields follow the order and types of the Windows DEVMODE structure, so it
 * can be passed to native display and printer calls through platform invoke. With no StructLayout
 * attribute, the struct is laid out sequentially and uses the default ANSI character set.
 */
using System.Runtime.InteropServices;

public struct DEVMODE1
{
    /// <summary>
    /// Marshaled inline as a fixed 32-character buffer rather than as a string pointer.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string dmDeviceName;
    public short dmSpecVersion;
    public short dmDriverVersion;
    /// <summary>
    /// Native APIs read this field to learn the size of the structure they were given.
    /// </summary>
    public short dmSize;
    public short dmDriverExtra;
    public int dmFields;
    public short dmOrientation;
    public short dmPaperSize;
    public short dmPaperLength;
    public short dmPaperWidth;
    public short dmScale;
    public short dmCopies;
    public short dmDefaultSource;
    public short dmPrintQuality;
    public short dmColor;
    public short dmDuplex;
    public short dmYResolution;
    public short dmTTOption;
    public short dmCollate;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string dmFormName;
    public short dmLogPixels;
    public short dmBitsPerPel;
    public int dmPelsWidth;
    public int dmPelsHeight;
    public int dmDisplayFlags;
    public int dmDisplayFrequency;
    public int dmICMMethod;
    public int dmICMIntent;
    public int dmMediaType;
    public int dmDitherType;
    public int dmReserved1;
    public int dmReserved2;
    public int dmPanningWidth;
    public int dmPanningHeight;
}

/*
 * Declares a COM-imported view of the Excel application object that exposes only its Visible flag
 * and its Workbooks collection.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Excel
{
    [ComImport, TypeIdentifier, DefaultMember("_Default"), Guid("000208D5-0000-0000-C000-000000000046")]
    public interface _Application
    {
        bool Visible { [LCIDConversion(0), DispId(0x22e)] get; [LCIDConversion(0), DispId(0x22e)] [param: In] set; }
        Workbooks Workbooks { get; }
    }
}

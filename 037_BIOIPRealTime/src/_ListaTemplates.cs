/*
 * Declares a hidden dual COM interface with a single Add that passes a Templates interface pointer
 * together with a BSTR Index and returns nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace BIO_IP_RealTime
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("A0A2EC4F-235B-414F-8654-37FC116F1C79")]
    public interface _ListaTemplates
    {
        [DispId(1610809346)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] Templates Templates, [In, MarshalAs(UnmanagedType.BStr)] string Index);
    }
}

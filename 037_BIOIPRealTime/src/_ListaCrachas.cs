/*
 * Declares a hidden dual COM interface with a single Add that passes a Crachas interface pointer
 * together with a BSTR Index and returns nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace BIO_IP_RealTime
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("CD31680E-BCE4-49F5-B67D-D5FCA2DAD1BB")]
    public interface _ListaCrachas
    {
        [DispId(1610809346)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] Crachas Crachas, [In, MarshalAs(UnmanagedType.BStr)] string Index);
    }
}

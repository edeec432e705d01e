/*
 * Declares a hidden dual COM interface with one Add that takes a Template interface pointer and
 * returns its result as a VARIANT boxed into object.
 */
using System;
using System.Runtime.InteropServices;

namespace BIO_IP_RealTime
{
    [ComImport]
    [Guid("67F844F5-23AF-4B9E-8B92-5A9C187658B0")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface _Templates
    {
        [DispId(1610809346)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Add([In, MarshalAs(UnmanagedType.Interface)] Template Template);
    }
}

/*
 * Declares a hidden dual COM interface whose Add takes a Cracha interface pointer and whose Remove
 * takes a 16-bit Index. Both return their result as a VARIANT boxed into object.
 */
using System;
using System.Runtime.InteropServices;

namespace BIO_IP_RealTime
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("5F513544-808A-4840-9793-C34CADCED59C")]
    public interface _Crachas
    {
        [DispId(1610809345)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Add([In, MarshalAs(UnmanagedType.Interface)] Cracha Cracha);

        [DispId(1610809346)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Remove([In] short Index);
    }
}

/*
 * Wraps a COM collection class. Calls to Add and Remove are forwarded to the unmanaged object by
 * the runtime.
 */
namespace BIO_IP_RealTime
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E96C3FF0-7C5C-4424-966F-3E27B9D56CFB")]
    public class CrachasClass : _Crachas, Crachas
    {
        /// <summary>
        /// Cracha crosses as an interface pointer. The object result is marshaled from a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809345)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Add([In] [MarshalAs(UnmanagedType.Interface)] Cracha Cracha);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809346)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Remove([In] short Index);
    }
}

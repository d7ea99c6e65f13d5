/*
 * Declares a COM-imported collection of forms whose methods have no managed body: InternalCall on
 * a ComImport class sends each call through the runtime to the COM object. Forms are fetched,
 * added and removed through it, and it can be enumerated.
 */
namespace ScriptDebuggerHost
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("6125DE8C-ECBB-4A86-8EC1-FFF4D9B34CEF"), ComImport, DefaultMember("Item"), ClassInterface(ClassInterfaceType.None)]
    public class FormsClass : IForms, Forms, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM enumerator id. The custom marshaler wraps the returned COM
        /// enumerator as an IEnumerator, so foreach works on the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes Item the default member, matching DefaultMember above, so script callers
        /// can index the collection directly. Index travels as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Form Item([MarshalAs(UnmanagedType.Struct), In] object Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Form Add([MarshalAs(UnmanagedType.BStr), In] string Name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct), In] object Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void RemoveAll();
    }
}

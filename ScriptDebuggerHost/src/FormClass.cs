namespace ScriptDebuggerHost
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport class backed by the registered COM coclass with this GUID; every member is an
    /// extern call the runtime forwards to that object.
    /// </summary>
    [Guid("87C729ED-761C-40AE-A524-5FDA787D255D"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class FormClass : IForm, Form, IFormLocal
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Open();
        /// <summary>
        /// FHidden marks this member hidden in the type library, so browsers omit it while
        /// late-bound callers can still invoke it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void RaiseChangeEvent();
    }
}

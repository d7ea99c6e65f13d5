namespace ScriptDebuggerHost {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using System.Collections;


    /// <summary>
    /// ComImport class whose methods are implemented by the COM object; ClassInterface None means
    /// callers reach it only through IHost and the event interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [DefaultMember("Projects")]
    [ComSourceInterfaces("ScriptDebuggerHost.IHostEvents\0\0")]
    [Guid("9F189D97-F205-4709-A9D9-C038EE2206E4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class HostClass : IHost, Host, IHostEvents_Event {
        /// <summary>
        /// InternalCall with no body lets the runtime forward this call to the COM object; the
        /// DispId must match the one on IHost.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void ShowDebugger([In] bool Show = true);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Sleep([In] int Milliseconds);
    }
    
    /// <summary>
    /// Dual interface, so callers may bind by vtable or by IDispatch; the declared member order and
    /// DispIds must stay as they are.
    /// </summary>
    [DefaultMember("Projects")]
    [Guid("298A6212-3780-436D-87FC-DFDEA958C55E")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IHost {
        
        [DispId(3)]
        void ShowDebugger([In] bool Show = true);
        
        [DispId(7)]
        void Sleep([In] int Milliseconds);
    }
    
    [Guid("7494E51E-1F4D-485C-A7C1-6AF804D14F6D")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IHostLocal {
        
        /// <summary>
        /// This DispId equals 0x60020000, the value assigned automatically to the first member.
        /// </summary>
        [DispId(1610743808)]
        Host Host {
            [DispId(1610743808)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Delegates are ComVisible false because they exist only on the .NET side to wrap event sinks.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public delegate void IHostEvents_BeforeScriptStopEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public delegate void IHostEvents_ScriptAddEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public delegate void IHostEvents_ScriptChangeEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public delegate void IHostEvents_ScriptRemoveEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public delegate void IHostEvents_ScriptRenameEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public delegate void IHostEvents_ScriptRunEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    /// <summary>
    /// The error code is handed on as the COM object supplied it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public delegate void IHostEvents_ScriptStopEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In] int ErrCode);
    
    [DefaultMember("Item")]
    [Guid("CBA351DC-CB87-4CD8-9810-DD91318ED13B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IForms : IEnumerable {
        
        /// <summary>
        /// DispId -4 is the COM enumerator slot; the custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator, so foreach over IForms works only while this marshaler
        /// assembly can be loaded.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMar" +
            "shaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b0" +
            "3f5f7f11d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted)]
        new IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 makes Item the default member; Index is passed as a VARIANT.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Form Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Form Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// Index is marshaled as a VARIANT, the same way Item takes it.
        /// </summary>
        [DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Index);
        
        [DispId(5)]
        void RemoveAll();
    }
    
    
    [Guid("85B84A82-3AA6-43BE-929D-8BF320CBEA8A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IForm {
        
        [DispId(7)]
        void Open();
    }
    
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("24AC6BEB-A294-47D2-93EA-EAE171E46ECD")]
    [ComImport()]
    public interface IFormLocal {
        
        [DispId(12)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void RaiseChangeEvent();
    }
}

/*
 * Declares managed views of a COM script-debugger host, so .NET code can create it, read its
 * projects, set a client name and handle, show the debugger, call Sleep and receive the host's
 * notifications as .NET events. HostClass has no managed code: every member is extern, and the
 * runtime forwards each call to the COM object through the interface it is declared on. Host,
 * Forms and Form each pair an interface with a creatable class, so `new Host()` builds a
 * HostClass. Notifications arrive through the IHostEvents dispinterface and surface as the
 * IHostEvents_Event events, using the delegate types declared here. IForms exposes forms as a
 * collection that can be enumerated, indexed, added to and removed from.
 */
namespace ScriptDebuggerHost {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using System.Collections;


    /// <summary>
    /// Constructing this class makes the runtime create the COM object from the class GUID.
    /// ClassInterfaceType.None means no extra class interface is produced, so members are reached
    /// through IHost, Host or IHostEvents_Event. ComSourceInterfaces takes a null-separated list;
    /// here it names IHostEvents alone as the outgoing interface whose calls become this class's
    /// events.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [DefaultMember("Projects")]
    [ComSourceInterfaces("ScriptDebuggerHost.IHostEvents\0\0")]
    [Guid("9F189D97-F205-4709-A9D9-C038EE2206E4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class HostClass : IHost, Host, IHostEvents_Event {
        
        /// <summary>
        /// DispId 0 is the COM default-value ID and matches DefaultMember, so late-bound callers
        /// that ask for the object's default value get Projects.
        /// </summary>
        [DispId(0)]
        public virtual extern Projects Projects {
            // InternalCall on an extern accessor means the runtime supplies the body and forwards
            // the call to the COM object. Interface marshaling wraps the returned COM pointer as
            // Projects.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1)]
        public virtual extern string ClientName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        public virtual extern int ClientHandle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void ShowDebugger([In] bool Show = true);
        
        /// <summary>
        /// DispIds jump from 3 to 7 here. Late-bound calls are matched by these exact numbers, so
        /// they must keep the values the host uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Sleep([In] int Milliseconds);
        
        /// <summary>
        /// Like the other events below, this has no field on this class; adding or removing a
        /// handler goes through the IHostEvents_Event mapping.
        /// </summary>
        public virtual extern event IHostEvents_FormChangeEventHandler FormChange;
        
        public virtual extern event IHostEvents_ScriptChangeEventHandler ScriptChange;
        
        public virtual extern event IHostEvents_ScriptStopEventHandler ScriptStop;
        
        public virtual extern event IHostEvents_BeforeScriptStopEventHandler BeforeScriptStop;
        
        public virtual extern event IHostEvents_ScriptRunEventHandler ScriptRun;
        
        public virtual extern event IHostEvents_BeforeScriptRunEventHandler BeforeScriptRun;
        
        public virtual extern event IHostEvents_FormRemoveEventHandler FormRemove;
        
        public virtual extern event IHostEvents_FormRenameEventHandler FormRename;
        
        public virtual extern event IHostEvents_FormAddEventHandler FormAdd;
        
        public virtual extern event IHostEvents_ScriptRemoveEventHandler ScriptRemove;
        
        public virtual extern event IHostEvents_ScriptRenameEventHandler ScriptRename;
        
        public virtual extern event IHostEvents_ScriptAddEventHandler ScriptAdd;
        
        /// <summary>
        /// This is the only event whose handler returns a value; that object goes back to the host
        /// as the VARIANT result of its ObjectNeed call.
        /// </summary>
        public virtual extern event IHostEvents_ObjectNeedEventHandler ObjectNeed;
    }
    
    /// <summary>
    /// Host shares IHost's GUID, so a cast to Host queries for the same COM interface. CoClass lets
    /// `new Host()` construct a HostClass, and the IHostEvents_Event base puts the events on the
    /// same reference.
    /// </summary>
    [Guid("298A6212-3780-436D-87FC-DFDEA958C55E")]
    [CoClass(typeof(HostClass))]
    [ComImport()]
    public interface Host : IHost, IHostEvents_Event {
    }
    
    /// <summary>
    /// The interface is dual, so it can be called through its vtable or through IDispatch. For a
    /// ComImport interface, the vtable slots follow declaration order, so members must not be
    /// reordered, inserted or removed unless the host changes the same way.
    /// </summary>
    [DefaultMember("Projects")]
    [Guid("298A6212-3780-436D-87FC-DFDEA958C55E")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IHost {
        
        [DispId(0)]
        Projects Projects {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1)]
        string ClientName {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        int ClientHandle {
            [DispId(2)]
            get;
            [DispId(2)]
            [param: In]
            set;
        }
        
        [DispId(3)]
        void ShowDebugger([In] bool Show = true);
        
        [DispId(7)]
        void Sleep([In] int Milliseconds);
    }
    
    /// <summary>
    /// Type and getter are both hidden from type-library browsers. A cast to this interface queries
    /// the COM object for its GUID and throws InvalidCastException if the object does not support
    /// it.
    /// </summary>
    [Guid("7494E51E-1F4D-485C-A7C1-6AF804D14F6D")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IHostLocal {
        
        [DispId(1610743808)]
        Host Host {
            [DispId(1610743808)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Source interface of HostClass; the host calls these methods on every sink advised on its
    /// connection point.
    /// </summary>
    [Guid("10223E2A-C4FF-4E12-867F-C55F9F1A90EA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IHostEvents {
        
        /// <summary>
        /// Calls arrive through IDispatch by DispId, so for this dispinterface it is the numbers,
        /// not the member order, that must match what the host sends.
        /// </summary>
        [DispId(1)]
        void FormChange([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In, MarshalAs(UnmanagedType.Interface)] Form Form);
        
        [DispId(2)]
        void ScriptChange([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
        
        /// <summary>
        /// Only the stop notification carries a value besides the project and script: an int error
        /// code.
        /// </summary>
        [DispId(3)]
        void ScriptStop([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In] int ErrCode);
        
        [DispId(4)]
        void BeforeScriptStop([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
        
        [DispId(5)]
        void ScriptRun([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
        
        /// <summary>
        /// Param is an in/out VARIANT and the only by-reference argument in this interface, so
        /// whatever a handler assigns is marshaled back to the host when the call returns.
        /// </summary>
        [DispId(6)]
        void BeforeScriptRun([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Param);
        
        [DispId(7)]
        void FormRemove([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In, MarshalAs(UnmanagedType.Interface)] Form Form);
        
        [DispId(8)]
        void FormRename([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In, MarshalAs(UnmanagedType.Interface)] Form Form);
        
        [DispId(9)]
        void FormAdd([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In, MarshalAs(UnmanagedType.Interface)] Form Form);
        
        [DispId(10)]
        void ScriptRemove([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
        
        [DispId(11)]
        void ScriptRename([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
        
        [DispId(12)]
        void ScriptAdd([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
        
        /// <summary>
        /// The host passes a name with the project and script, and receives the returned object as
        /// a VARIANT; a null return crosses as an empty VARIANT.
        /// </summary>
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ObjectNeed([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    }
    
    /// <summary>
    /// The .NET Framework runtime hands an add or remove of these events to a new
    /// IHostEvents_EventProvider over the COM object, as ComEventInterface names it.
    /// </summary>
    [ComEventInterface(typeof(IHostEvents), typeof(IHostEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface IHostEvents_Event {
        
        event IHostEvents_FormChangeEventHandler FormChange;
        
        event IHostEvents_ScriptChangeEventHandler ScriptChange;
        
        event IHostEvents_ScriptStopEventHandler ScriptStop;
        
        event IHostEvents_BeforeScriptStopEventHandler BeforeScriptStop;
        
        event IHostEvents_ScriptRunEventHandler ScriptRun;
        
        event IHostEvents_BeforeScriptRunEventHandler BeforeScriptRun;
        
        event IHostEvents_FormRemoveEventHandler FormRemove;
        
        event IHostEvents_FormRenameEventHandler FormRename;
        
        event IHostEvents_FormAddEventHandler FormAdd;
        
        event IHostEvents_ScriptRemoveEventHandler ScriptRemove;
        
        event IHostEvents_ScriptRenameEventHandler ScriptRename;
        
        event IHostEvents_ScriptAddEventHandler ScriptAdd;
        
        event IHostEvents_ObjectNeedEventHandler ObjectNeed;
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegates out of any exported type library. Each delegate's
    /// parameter list and marshaling match the IHostEvents method of the same name.
    /// </summary>
    [ComVisible(false)]
    public delegate void IHostEvents_BeforeScriptStopEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    /// <summary>
    /// Several of these delegates share one signature but remain distinct types. A delegate
    /// instance made for one event cannot be added to another event, though a method group converts
    /// to any of them.
    /// </summary>
    [ComVisible(false)]
    public delegate void IHostEvents_ScriptAddEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    [ComVisible(false)]
    public delegate void IHostEvents_ScriptChangeEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    [ComVisible(false)]
    public delegate void IHostEvents_ScriptRemoveEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    [ComVisible(false)]
    public delegate void IHostEvents_ScriptRenameEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    [ComVisible(false)]
    public delegate void IHostEvents_ScriptRunEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    [ComVisible(false)]
    public delegate void IHostEvents_ScriptStopEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In] int ErrCode);
    
    [ComVisible(false)]
    public delegate void IHostEvents_FormAddEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In, MarshalAs(UnmanagedType.Interface)] Form Form);
    
    [ComVisible(false)]
    public delegate void IHostEvents_FormChangeEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In, MarshalAs(UnmanagedType.Interface)] Form Form);
    
    [ComVisible(false)]
    public delegate void IHostEvents_FormRemoveEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In, MarshalAs(UnmanagedType.Interface)] Form Form);
    
    [ComVisible(false)]
    public delegate void IHostEvents_FormRenameEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In, MarshalAs(UnmanagedType.Interface)] Form Form);
    
    /// <summary>
    /// The third value is passed by reference, so a handler can hand a value back to the COM object.
    /// </summary>
    [ComVisible(false)]
    public delegate void IHostEvents_BeforeScriptRunEventHandler([In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Param);
    
    /// <summary>
    /// UnmanagedType.Struct on an object return marshals it as a VARIANT, matching ObjectNeed on
    /// IHostEvents.
    /// </summary>
    [ComVisible(false)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public delegate object IHostEvents_ObjectNeedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Interface)] Project Project, [In, MarshalAs(UnmanagedType.Interface)] Script Script);
    
    /// <summary>
    /// Item is the default member at DispId 0, so late-bound callers can index the collection
    /// directly.
    /// </summary>
    [DefaultMember("Item")]
    [Guid("CBA351DC-CB87-4CD8-9810-DD91318ED13B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IForms : IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator ID. The custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator, so foreach can walk the forms. The new modifier hides
        /// IEnumerable.GetEnumerator, so this declaration is the one mapped to the COM slot.
        /// FRestricted keeps macro languages from calling it directly.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted)]
        new IEnumerator GetEnumerator();
        
        /// <summary>
        /// Index crosses as a VARIANT, so any object can be passed; which kinds of index the host
        /// accepts is decided by the host.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Form Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// Name goes in as a BSTR, and the resulting Form comes back as a COM interface pointer.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Form Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// Remove takes the same VARIANT index type as Item.
        /// </summary>
        [DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Index);
        
        [DispId(5)]
        void RemoveAll();
    }
    
    /// <summary>
    /// Forms shares IForms' GUID, and CoClass maps `new Forms()` to FormsClass.
    /// </summary>
    [DefaultMember("Item")]
    [Guid("CBA351DC-CB87-4CD8-9810-DD91318ED13B")]
    [CoClass(typeof(FormsClass))]
    [ComImport()]
    public interface Forms : IForms {
    }
    
    
    /// <summary>
    /// Open is the only member, at DispId 7. Because the interface is dual, adding members ahead of
    /// Open would shift its vtable slot.
    /// </summary>
    [Guid("85B84A82-3AA6-43BE-929D-8BF320CBEA8A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IForm {
        
        [DispId(7)]
        void Open();
    }
    
    /// <summary>
    /// Form shares IForm's GUID, so casting between Form and IForm reaches the same COM interface,
    /// and CoClass maps `new Form()` to FormClass.
    /// </summary>
    [Guid("85B84A82-3AA6-43BE-929D-8BF320CBEA8A")]
    [CoClass(typeof(FormClass))]
    [ComImport()]
    public interface Form : IForm {
    }
    
    /// <summary>
    /// The interface and its one method are both hidden. Reaching RaiseChangeEvent needs a cast
    /// from a form reference, which queries the COM object for this GUID and throws
    /// InvalidCastException if the object does not support it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("24AC6BEB-A294-47D2-93EA-EAE171E46ECD")]
    [ComImport()]
    public interface IFormLocal {
        
        [DispId(12)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void RaiseChangeEvent();
    }
}

/*
 * Declares managed wrappers for the COM classes of a script host: a collection of projects, a
 * project, a collection of scripts and a single script. Each class is ComImport with extern
 * InternalCall members, so the runtime creates the COM object from the class Guid and routes every
 * call to it; no managed logic runs here. Callers get a Project from ProjectsClass.Item or Add,
 * reach its Scripts collection, and from that get a Script to run, stop or debug. Strings cross as
 * BSTRs, index arguments as VARIANTs, and a failing HRESULT from the COM side surfaces as a
 * managed exception.
 */
namespace ScriptDebuggerHost
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterface None means no class interface is generated; callers reach members only through
    /// the implemented interfaces, and every member is an extern call into the COM object.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), DefaultMember("Item"), GuidAttribute("19F1BA6B-D209-48D7-A762-0BE7347CFC7D")]
    public class ProjectsClass : IProjects, Projects, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum id; the COM side returns IEnumVARIANT and the custom
        /// marshaler wraps it as IEnumerator, which is what lets foreach walk the collection, while
        /// Hidden and Restricted keep it out of script authors' view.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 is the default-value id, matching DefaultMember("Item"), so late-bound callers
        /// can index the collection directly; Index travels as a VARIANT, so whatever key type the
        /// COM side accepts passes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Project Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Add returns the new Project as an interface pointer, which the runtime wraps so later
        /// calls go to the same COM object.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Project Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Remove accepts the same VARIANT index form as Item.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object Index);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// A single project: it exposes its Scripts collection, loads and saves itself by file path,
    /// and registers named items and functions that its scripts can refer to.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), GuidAttribute("78E6909B-D3DE-4DCE-B92C-21C556365065")]
    public class ProjectClass : IProject, Project, IProjectLocal
    {
        /// <summary>
        /// Read-only; the returned Scripts object is the entry point to the project's ScriptsClass
        /// collection.
        /// </summary>
        [DispId(1)]
        public virtual extern Scripts Scripts { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// A file error is reported only as a failing HRESULT, which the runtime turns into an
        /// exception rather than a return value.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// DispId 0x11 (17) is the same id ScriptClass.AddNamedItem uses, so a late-bound call with
        /// that id works on either object; Object is marshaled as IDispatch and marked Optional for
        /// COM clients.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNamedItem([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, MarshalAs(UnmanagedType.IDispatch), IDispatchConstant] object Object);
        /// <summary>
        /// FuncType is an enum passed by value, so its integer values must agree with the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        public virtual extern void AddNamedItemFunc([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string FuncName, [In, MarshalAs(UnmanagedType.BStr)] string FuncDesc, [In] FuncType FuncType);
        /// <summary>
        /// These lookups by name return BSTRs that the marshaler converts into managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNamedItemCoClass([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNamedItemLibrary([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// GetNamedItemFuncCount gives the number of registered functions, and GetNamedItemFuncInfo
        /// then reads one entry by index, so callers take the count first and loop over it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNamedItemFuncCount();
        /// <summary>
        /// All four outputs are filled by the COM side; the [Out] BSTRs come back as new managed
        /// strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNamedItemFuncInfo([In] int Item, [Out, MarshalAs(UnmanagedType.BStr)] out string Name, [Out, MarshalAs(UnmanagedType.BStr)] out string FuncName, [Out, MarshalAs(UnmanagedType.BStr)] out string FuncDesc, out FuncType FuncType);
    }

    /// <summary>
    /// One script: it runs and stops, tracks breakpoints by line, manages named items, type
    /// libraries and connected objects, and raises host-side change and stop events.
    /// </summary>
    [ComImport, DefaultMember("Forms"), GuidAttribute("767FD9DB-A703-4BE6-927B-9DB94FB2CBA1"), ClassInterface(ClassInterfaceType.None)]
    public class ScriptClass : IScript, Script, IScriptLocal
    {
        /// <summary>
        /// Read-only run state, marshaled as a VARIANT_BOOL under the default COM rules for bool.
        /// </summary>
        [DispId(13)]
        public virtual extern bool IsRun { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run();
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
        /// <summary>
        /// FNonBrowsable and FHidden keep this member out of type library browsers; the line number
        /// is passed as a plain int.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable | TypeLibFuncFlags.FHidden)]
        public virtual extern void ToggleBreakpoint([In] int Line);
        /// <summary>
        /// ToggleBreakpoint returns nothing, so IsBreakpoint with the same line number is how a
        /// caller learns the resulting state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable | TypeLibFuncFlags.FHidden), DispId(12)]
        public virtual extern bool IsBreakpoint([In] int Line);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNamedItem([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, MarshalAs(UnmanagedType.IDispatch), IDispatchConstant] object Object);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern void RemoveNamedItem([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// AddTypeLibrary and RemoveTypeLibrary take the library id as a Guid struct; the
        /// AddTypeLibraryS and RemoveTypeLibraryS forms take the same id as a BSTR.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTypeLibrary([In] Guid LIBID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern void RemoveTypeLibrary([In] Guid LIBID);
        /// <summary>
        /// The VARIANT result arrives as object, so the caller must cast it to the expected type.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetPropertyValue([In, MarshalAs(UnmanagedType.BStr)] string PropertyName);
        [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable | TypeLibFuncFlags.FHidden), DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Debug();
        /// <summary>
        /// WaitMessage is passed straight through as a bool flag to the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void ProcessMessage([In] bool WaitMessage);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTypeLibraryS([In, MarshalAs(UnmanagedType.BStr)] string LIBID);
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTypeLibraryS([In, MarshalAs(UnmanagedType.BStr)] string LIBID);
        /// <summary>
        /// Binds a named item to a coclass name and a library id given as a Guid; the next member
        /// does the same with a string id, and its DispId 30 is 0x1e written in decimal, filling
        /// the gap between 0x1d and 0x1f.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNamedItemReference([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string CoClass, [In] Guid LIBID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void SetNamedItemReferenceS([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string CoClass, [In, MarshalAs(UnmanagedType.BStr)] string LIBID);
        /// <summary>
        /// ConnectObject and DisconnectObject report their outcome as a bool instead of void and
        /// are paired by Name.
        /// </summary>
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ConnectObject([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.IDispatch)] object Object);
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DisconnectObject([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern void Open();
        /// <summary>
        /// DispId 0x22 matches ProjectClass.AddNamedItemFunc; RemoveNamedItemFunc identifies the
        /// entry by both Name and FuncName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        public virtual extern void AddNamedItemFunc([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string FuncName, [In, MarshalAs(UnmanagedType.BStr)] string FuncDesc, [In] FuncType FuncType);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveNamedItemFunc([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string FuncName);
        /// <summary>
        /// FHidden marks the member hidden in the type library; these stop and event
        /// members are for the host itself rather than script authors.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InternalStop();
        /// <summary>
        /// EnableWindows and DisableWindows pass the window handle as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableWindows([In] int Handle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisableWindows([In] int Handle);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DoStop();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNamedItemCoClass([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNamedItemLibrary([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Returns the name of the named item at the given index as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNamedItem([In] int Index);
        /// <summary>
        /// RaiseChangeEvent and RaiseStopEvent are hidden in the type library like the stop members
        /// above.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RaiseChangeEvent();
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void RaiseStopEvent();
        /// <summary>
        /// Same count-then-index pattern as ProjectClass for reading registered functions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNamedItemFuncCount();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNamedItemFuncInfo([In] int Item, [Out, MarshalAs(UnmanagedType.BStr)] out string Name, [Out, MarshalAs(UnmanagedType.BStr)] out string FuncName, [Out, MarshalAs(UnmanagedType.BStr)] out string FuncDesc, out FuncType FuncType);
    }

    /// <summary>
    /// Mirrors ProjectsClass with the same DispIds and default member, but its items are Script
    /// objects.
    /// </summary>
    [ComImport, GuidAttribute("B0828B57-1F05-4E39-AF01-9B5C006D96B9"), DefaultMember("Item"), ClassInterface(ClassInterfaceType.None)]
    public class ScriptsClass : IScripts, Scripts, IEnumerable
    {
        /// <summary>
        /// Same new-enum wiring as ProjectsClass, so foreach yields the scripts.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Default member; Index is a VARIANT passed through as-is.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Script Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Script Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// The Guid identifies this enum in the type library; its values cross the COM boundary as
    /// plain integers.
    /// </summary>
    [Guid("EF5C5E64-2F04-462A-91BF-51EA84BC791B")]
    public enum SaveMode
    {
        /// <summary>
        /// The explicit values 0 and 1 are what the COM side receives, so renumbering them would
        /// change the meaning of stored or passed modes.
        /// </summary>
        smInternal = 0,
        smExternal = 1
    }
}

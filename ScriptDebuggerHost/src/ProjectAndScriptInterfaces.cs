/*
 * Declares the managed view of a COM scripting component. Projects hold a Scripts collection.
 * Scripts run code, take named items, type libraries and breakpoints, and can be stopped. The
 * Projects and Scripts collections add, look up, enumerate and remove their entries. Each
 * I-prefixed interface shares its IID with a bare-named interface whose CoClass attribute lets C#
 * write new Project(), new Script() and so on to create the class named there. No member has a
 * managed body: every call goes through runtime COM interop to the component.
 */
namespace ScriptDebuggerHost
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Interface IProject
	/// </summary>
	[Guid("74995815-bd11-4637-8682-adab6c1885dd")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IProject
	{
		/// <summary>
		/// Members are declared in vtable order for a dual interface, so moving or inserting one
		/// shifts every later slot and calls land on the wrong native method. The same holds for
		/// every interface here.
		/// </summary>
		[DispId(1)]
		Scripts Scripts
		{
			// PreserveSig is not set, so a failing HRESULT from this getter, as from every member
			// here, is thrown as an exception. The value comes from the retval slot.
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The path is handed to the component as it is, so a relative path is taken from the
		/// current directory.
		/// </summary>
		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);

		/// <summary>
		/// As with every string parameter here, the name is converted to a BSTR for the call and
		/// the native copy is released by the marshaler afterwards.
		/// </summary>
		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);

		/// <summary>
		/// When Object is left out, IDispatchConstant makes the runtime pass a DispatchWrapper
		/// around null, so the component receives a null IDispatch.
		/// </summary>
		[DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
		void AddNamedItem([In, MarshalAs(UnmanagedType.BStr)] string Name, [Optional, In, MarshalAs(UnmanagedType.IDispatch), IDispatchConstant] object Object);

		[DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
		void AddNamedItemFunc([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string FuncName, [In, MarshalAs(UnmanagedType.BStr)] string FuncDesc, [In] FuncType FuncType);
	}

	/// <summary>
	/// Interface Project
	/// </summary>
	[Guid("74995815-bd11-4637-8682-adab6c1885dd")]
	[CoClass(typeof(ProjectClass))]
	[ComImport]
	public interface Project : IProject
	{
	}

	/// <summary>
	/// Interface IProjectLocal
	/// </summary>
	[Guid("aa2f2053-219d-472d-9625-9fc80452168d")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[ComImport]
	public interface IProjectLocal
	{
		/// <summary>
		/// The FHidden flag only hides this interface from type browsers. It is reached by casting
		/// an object to it, which queries the component for this IID and throws
		/// InvalidCastException if the object does not implement it.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetNamedItemCoClass([In, MarshalAs(UnmanagedType.BStr)] string Name);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetNamedItemLibrary([In, MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// Pairs with GetNamedItemFuncInfo: read the count first, then fetch each entry by its Item
		/// index. The component decides which index the first entry has.
		/// </summary>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		int GetNamedItemFuncCount();

		/// <summary>
		/// The four values come back through out parameters, and each BSTR output is turned into a
		/// managed string.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		void GetNamedItemFuncInfo([In] int Item, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string FuncName, [MarshalAs(UnmanagedType.BStr)] out string FuncDesc, out FuncType FuncType);
	}

	/// <summary>
	/// Interface IProjects
	/// </summary>
	[Guid("6d661062-6fe9-4504-a9fa-58b6d3f2bd86")]
	[DefaultMember("Item")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IProjects : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard enumerator id. The custom marshaler wraps the component's
		/// IEnumVARIANT as an IEnumerator, which lets foreach walk the collection. The method is
		/// redeclared with new so this signature, not the IEnumerable one, fills the vtable slot.
		/// </summary>
		[DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// DispId 0 together with DefaultMember makes Item the default member for late-bound
		/// callers. Index crosses as a VARIANT, so any value a VARIANT can hold is passed and the
		/// component decides how it matches.
		/// </summary>
		[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Project Item([In, MarshalAs(UnmanagedType.Struct)] object Index);

		/// <summary>
		/// Returns the new project's interface, so it can be used without a second Item lookup.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Project Add([In, MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// Index is marshaled as a VARIANT exactly like Item's, so the same key values reach the
		/// component for lookup and removal.
		/// </summary>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In, MarshalAs(UnmanagedType.Struct)] object Index);

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAll();
	}

	/// <summary>
	/// Interface Projects
	/// </summary>
	[Guid("6d661062-6fe9-4504-a9fa-58b6d3f2bd86")]
	[DefaultMember("Item")]
	[CoClass(typeof(ProjectsClass))]
	[ComImport]
	public interface Projects : IProjects
	{
	}

	/// <summary>
	/// Interface IScript
	/// </summary>
	[Guid("cb3106c5-6c24-42e2-8b60-fdb2738d290b")]
	[DefaultMember("Forms")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IScript
	{
		/// <summary>
		/// True from Run until the script stops.
		/// </summary>
		[DispId(13)]
		bool IsRun
		{
			[DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
		void Run();

		[DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
		void Stop();

		/// <summary>
		/// The breakpoint members are flagged hidden and non-browsable. This keeps them out of
		/// object browsers, but they stay callable through this interface. Line is a plain int
		/// whose numbering base is set by the component.
		/// </summary>
		[DispId(11), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable | TypeLibFuncFlags.FHidden)]
		void ToggleBreakpoint([In] int Line);

		[DispId(12), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable | TypeLibFuncFlags.FHidden)]
		bool IsBreakpoint([In] int Line);

		/// <summary>
		/// Same optional-object handling as IProject.AddNamedItem: omitting Object sends a null
		/// IDispatch.
		/// </summary>
		[DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
		void AddNamedItem([In, MarshalAs(UnmanagedType.BStr)] string Name, [Optional, In, MarshalAs(UnmanagedType.IDispatch), IDispatchConstant] object Object);

		[DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveNamedItem([In, MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// The LIBID is marshaled here as a Guid struct. AddTypeLibraryS at DispId 27 takes the
		/// same identifier as a string instead.
		/// </summary>
		[DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
		void AddTypeLibrary([In] Guid LIBID);

		[DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveTypeLibrary([In] Guid LIBID);

		/// <summary>
		/// The result arrives as a VARIANT and is converted to the matching managed type, such as
		/// an int, a string or a COM object wrapper, so callers must cast it.
		/// </summary>
		[DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetPropertyValue([In, MarshalAs(UnmanagedType.BStr)] string PropertyName);

		[TypeLibFunc(TypeLibFuncFlags.FNonBrowsable | TypeLibFuncFlags.FHidden), DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
		void Debug();

		[DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
		void ProcessMessage([In] bool WaitMessage);

		[DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
		void AddTypeLibraryS([In, MarshalAs(UnmanagedType.BStr)] string LIBID);

		[DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveTypeLibraryS([In, MarshalAs(UnmanagedType.BStr)] string LIBID);

		/// <summary>
		/// Guid form of the reference call. SetNamedItemReferenceS takes the LIBID as a string and
		/// otherwise has the same parameters.
		/// </summary>
		[DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
		void SetNamedItemReference([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string CoClass, [In] Guid LIBID);

		[DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
		void SetNamedItemReferenceS([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string CoClass, [In, MarshalAs(UnmanagedType.BStr)] string LIBID);

		/// <summary>
		/// The bool result uses the default COM interface marshaling for bool, a VARIANT_BOOL.
		/// </summary>
		[DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
		bool ConnectObject([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.IDispatch)] object Object);

		[DispId(32), MethodImpl(MethodImplOptions.InternalCall)]
		bool DisconnectObject([In, MarshalAs(UnmanagedType.BStr)] string Name);

		[DispId(33), MethodImpl(MethodImplOptions.InternalCall)]
		void Open();

		[DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
		void AddNamedItemFunc([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string FuncName, [In, MarshalAs(UnmanagedType.BStr)] string FuncDesc, [In] FuncType FuncType);

		[DispId(35), MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveNamedItemFunc([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string FuncName);
	}

	/// <summary>
	/// Interface Script
	/// </summary>
	[Guid("cb3106c5-6c24-42e2-8b60-fdb2738d290b")]
	[DefaultMember("Forms")]
	[CoClass(typeof(ScriptClass))]
	[ComImport]
	public interface Script : IScript
	{
	}

	/// <summary>
	/// Interface IScriptLocal
	/// </summary>
	[Guid("cb3106c6-6c24-42e2-8b60-fdb2738d290b")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[ComImport]
	public interface IScriptLocal
	{
		/// <summary>
		/// Like IProjectLocal, this interface is reached only by casting a script object to it. The
		/// cast fails with InvalidCastException if the component does not answer for this IID.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void InternalStop();

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		void EnableWindows([In] int Handle);

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		void DisableWindows([In] int Handle);

		[DispId(7), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void DoStop();

		[DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetNamedItemCoClass([In, MarshalAs(UnmanagedType.BStr)] string Name);

		[DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetNamedItemLibrary([In, MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// Returns a named item's name by position. That name is the key GetNamedItemCoClass and
		/// GetNamedItemLibrary take, so the three together read back an item's details.
		/// </summary>
		[DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetNamedItem([In] int Index);

		[DispId(12), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void RaiseChangeEvent();

		[DispId(13), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void RaiseStopEvent();

		/// <summary>
		/// Same count-then-index pattern as on IProjectLocal. Read the count, then pass each index
		/// to GetNamedItemFuncInfo.
		/// </summary>
		[DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
		int GetNamedItemFuncCount();

		[DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
		void GetNamedItemFuncInfo([In] int Item, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string FuncName, [MarshalAs(UnmanagedType.BStr)] out string FuncDesc, out FuncType FuncType);
	}

	/// <summary>
	/// Interface IScripts
	/// </summary>
	[Guid("9c923482-6972-40e7-ae66-81df6fd3d073")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[DefaultMember("Item")]
	[ComImport]
	public interface IScripts : IEnumerable
	{
		/// <summary>
		/// Same enumerator wrapping as on IProjects: the IEnumVARIANT behind DispId -4 becomes an
		/// IEnumerator yielding each entry as an object.
		/// </summary>
		[DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// Default member with a VARIANT index, mirroring IProjects.Item but returning a Script
		/// interface.
		/// </summary>
		[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Script Item([In, MarshalAs(UnmanagedType.Struct)] object Index);

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Script Add([In, MarshalAs(UnmanagedType.BStr)] string Name);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In, MarshalAs(UnmanagedType.Struct)] object Index);

		/// <summary>
		/// Clears the whole collection in one COM call rather than repeated Remove calls.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAll();
	}

	/// <summary>
	/// Interface Scripts
	/// </summary>
	[Guid("9c923482-6972-40e7-ae66-81df6fd3d073")]
	[DefaultMember("Item")]
	[CoClass(typeof(ScriptsClass))]
	[ComImport]
	public interface Scripts : IScripts
	{
	}
}

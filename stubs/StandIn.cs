// Stand-in for the COM component behind HostClass, a native Windows DLL that runs scripts and shows
// a debugger IDE, which can't be had here. ole32.c hands COM activation to ClassFactory; the classes
// below do the component's work for the members that the program and the event provider call, run
// scripts with Jint, and throw NotImplementedException for every other member.
namespace ScriptDebuggerHost.StandIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using Jint;

    /// <summary>
    /// Advise casts the sink directly, so a sink that lacks IHostEvents fails with
    /// InvalidCastException; the COM connection point contract instead has IConnectionPoint.Advise
    /// fail with CONNECT_E_CANNOTCONNECT.
    /// </summary>
    public static class ClassFactory
    {
        /// <summary>
        /// Called by ole32.c's CoCreateInstance; IntPtr.Zero tells it that the class is not
        /// registered.
        /// </summary>
        public static IntPtr CreateInstance(Guid clsid)
        {
            return clsid == typeof(HostClass).GUID ? Marshal.GetIUnknownForObject(new StandInHost()) : IntPtr.Zero;
        }
    }

    public class StandInHost : IHost, UCOMIConnectionPointContainer, UCOMIConnectionPoint
    {
        private readonly StandInProjects projects;
        private readonly Dictionary<int, IHostEvents> sinks = new Dictionary<int, IHostEvents>();
        private int lastCookie;
        private System.Windows.Forms.Form debugger;
        private TextBox listing;

        public StandInHost()
        {
            projects = new StandInProjects(this);
        }

        public Projects Projects => projects;
        public string ClientName { get; set; }
        public int ClientHandle { get; set; }

        /// <summary>
        /// The debugger window lists each project's scripts with their source, and each named
        /// item with the descriptions of its funcs.
        /// </summary>
        public void ShowDebugger(bool Show)
        {
            if (!Show)
            {
                debugger?.Hide();
                return;
            }
            if (debugger == null)
            {
                debugger = new System.Windows.Forms.Form { ClientSize = new System.Drawing.Size(400, 300) };
                listing = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
                debugger.Controls.Add(listing);
            }
            var text = new StringBuilder();
            foreach (var project in projects.List)
            {
                text.Append("Project ").Append(project.Name).Append("\r\n");
                foreach (var script in project.ScriptList.List)
                    text.Append("[").Append(script.Name).Append("]\r\n").Append(script.Source.Replace("\n", "\r\n"));
                foreach (var item in project.NamedItemFuncs)
                    text.Append("Named item ").Append(item.Key).Append("\r\n    ").Append(string.Join("\r\n    ", item.Value)).Append("\r\n");
            }
            debugger.Text = ClientName;
            listing.Text = text.ToString();
            debugger.Show();
        }

        public void Sleep(int Milliseconds) => throw new NotImplementedException();

        internal void Raise(Action<IHostEvents> call)
        {
            foreach (var sink in new List<IHostEvents>(sinks.Values))
                call(sink);
        }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            if (riid != typeof(IHostEvents).GUID)
                throw new COMException("No connection point for " + riid, unchecked((int) 0x80040200));
            ppCP = this;
        }

        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, (IHostEvents) pUnkSink);
        }

        /// <summary>
        /// A cookie that was never handed out, or was already removed, is ignored here without
        /// error; the COM connection point contract has IConnectionPoint.Unadvise fail with
        /// CONNECT_E_NOCONNECTION for it.
        /// </summary>
        public void Unadvise(int dwCookie) => sinks.Remove(dwCookie);
        public void GetConnectionInterface(out Guid pIID) => throw new NotImplementedException();
        public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC) => throw new NotImplementedException();
        public void EnumConnections(out UCOMIEnumConnections ppEnum) => throw new NotImplementedException();
    }

    public class StandInProjects : Projects
    {
        private readonly StandInHost host;
        internal readonly List<StandInProject> List = new List<StandInProject>();

        internal StandInProjects(StandInHost host)
        {
            this.host = host;
        }

        public Project Add(string Name)
        {
            var project = new StandInProject(host, Name);
            List.Add(project);
            return project;
        }

        public IEnumerator GetEnumerator() => throw new NotImplementedException();
        public Project Item(object Index) => throw new NotImplementedException();
        public void Remove(object Index) => throw new NotImplementedException();
        public void RemoveAll() => throw new NotImplementedException();
    }

    /// <summary>
    /// A project file holds each script as a "[name]" line with its source on the lines below.
    /// </summary>
    public class StandInProject : Project
    {
        internal readonly StandInHost Host;
        internal readonly string Name;
        internal readonly StandInScripts ScriptList = new StandInScripts();
        internal readonly Dictionary<string, object> NamedItems = new Dictionary<string, object>();
        internal readonly Dictionary<string, List<string>> NamedItemFuncs = new Dictionary<string, List<string>>();

        internal StandInProject(StandInHost host, string name)
        {
            Host = host;
            Name = name;
        }

        public Scripts Scripts => ScriptList;

        public void LoadFromFile(string FileName)
        {
            StandInScript script = null;
            ScriptList.List.Clear();
            foreach (var line in File.ReadAllLines(FileName))
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                    ScriptList.List.Add(script = new StandInScript(this, line.Substring(1, line.Length - 2)));
                else if (script != null)
                    script.Source += line + "\n";
            }
        }

        public void SaveToFile(string FileName)
        {
            var text = new StringBuilder();
            foreach (var script in ScriptList.List)
                text.Append("[").Append(script.Name).Append("]\n").Append(script.Source);
            File.WriteAllText(FileName, text.ToString());
        }

        public void AddNamedItem(string Name, object Object)
        {
            NamedItems[Name] = Object;
            NamedItemFuncs[Name] = new List<string>();
        }

        public void AddNamedItemFunc(string Name, string FuncName, string FuncDesc, FuncType FuncType)
        {
            if (!NamedItemFuncs.TryGetValue(Name, out var funcs))
                throw new ArgumentException("No named item " + Name, nameof(Name));
            funcs.Add(FuncDesc);
        }
    }

    public class StandInScripts : Scripts
    {
        internal readonly List<StandInScript> List = new List<StandInScript>();

        /// <summary>
        /// Index is a script's name or its position from 0.
        /// </summary>
        public Script Item(object Index)
        {
            if (Index is string name)
                return List.Find(script => script.Name == name) ?? throw new ArgumentException("No script " + name, nameof(Index));
            return List[Convert.ToInt32(Index)];
        }

        public IEnumerator GetEnumerator() => throw new NotImplementedException();
        public Script Add(string Name) => throw new NotImplementedException();
        public void Remove(object Index) => throw new NotImplementedException();
        public void RemoveAll() => throw new NotImplementedException();
    }

    public class StandInScript : Script
    {
        private readonly StandInProject project;
        internal readonly string Name;
        internal string Source = "";

        internal StandInScript(StandInProject project, string name)
        {
            this.project = project;
            Name = name;
        }

        public bool IsRun { get; private set; }

        /// <summary>
        /// Executes the source with each of the project's named items bound under its name; the
        /// script counts as running from then until Stop.
        /// </summary>
        public void Run()
        {
            var engine = new Engine();
            foreach (var item in project.NamedItems)
                engine.SetValue(item.Key, item.Value);
            engine.Execute(Source);
            IsRun = true;
            project.Host.Raise(sink => sink.ScriptRun(project, this));
        }

        public void Stop()
        {
            IsRun = false;
            project.Host.Raise(sink => sink.ScriptStop(project, this, 0));
        }

        public void ToggleBreakpoint(int Line) => throw new NotImplementedException();
        public bool IsBreakpoint(int Line) => throw new NotImplementedException();
        public void AddNamedItem(string Name, object Object) => throw new NotImplementedException();
        public void RemoveNamedItem(string Name) => throw new NotImplementedException();
        public void AddTypeLibrary(Guid LIBID) => throw new NotImplementedException();
        public void RemoveTypeLibrary(Guid LIBID) => throw new NotImplementedException();
        public object GetPropertyValue(string PropertyName) => throw new NotImplementedException();
        public void Debug() => throw new NotImplementedException();
        public void ProcessMessage(bool WaitMessage) => throw new NotImplementedException();
        public void AddTypeLibraryS(string LIBID) => throw new NotImplementedException();
        public void RemoveTypeLibraryS(string LIBID) => throw new NotImplementedException();
        public void SetNamedItemReference(string Name, string CoClass, Guid LIBID) => throw new NotImplementedException();
        public void SetNamedItemReferenceS(string Name, string CoClass, string LIBID) => throw new NotImplementedException();
        public bool ConnectObject(string Name, object Object) => throw new NotImplementedException();
        public bool DisconnectObject(string Name) => throw new NotImplementedException();
        public void Open() => throw new NotImplementedException();
        public void AddNamedItemFunc(string Name, string FuncName, string FuncDesc, FuncType FuncType) => throw new NotImplementedException();
        public void RemoveNamedItemFunc(string Name, string FuncName) => throw new NotImplementedException();
    }
}

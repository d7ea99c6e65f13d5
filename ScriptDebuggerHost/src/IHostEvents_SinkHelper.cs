/*
 * Receives host event calls through the IHostEvents interface and forwards each one to the
 * delegate field that matches it. When that field is null the call does nothing, and ObjectNeed
 * returns null. Callers subscribe by assigning delegates to the public fields. The constructor is
 * internal, so only this assembly can create instances. ClassInterface None exposes only the
 * implemented interface to COM, not a generated class interface.
 */
namespace ScriptDebuggerHost
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IHostEvents_SinkHelper : IHostEvents
    {
        /// <summary>
        /// Each event has one field. Assigning a field replaces its previous value; several
        /// handlers can share one field only as a combined delegate.
        /// </summary>
        public IHostEvents_FormChangeEventHandler m_FormChangeDelegate;
        public IHostEvents_ScriptChangeEventHandler m_ScriptChangeDelegate;
        public IHostEvents_ScriptStopEventHandler m_ScriptStopDelegate;
        public IHostEvents_BeforeScriptStopEventHandler m_BeforeScriptStopDelegate;
        public IHostEvents_ScriptRunEventHandler m_ScriptRunDelegate;
        public IHostEvents_BeforeScriptRunEventHandler m_BeforeScriptRunDelegate;
        public IHostEvents_FormRemoveEventHandler m_FormRemoveDelegate;
        public IHostEvents_FormRenameEventHandler m_FormRenameDelegate;
        public IHostEvents_FormAddEventHandler m_FormAddDelegate;
        public IHostEvents_ScriptRemoveEventHandler m_ScriptRemoveDelegate;
        public IHostEvents_ScriptRenameEventHandler m_ScriptRenameDelegate;
        public IHostEvents_ScriptAddEventHandler m_ScriptAddDelegate;
        public IHostEvents_ObjectNeedEventHandler m_ObjectNeedDelegate;
        /// <summary>
        /// Starts at 0; nothing in this class reads or changes it after construction.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Sets every field explicitly, although the runtime would already have given them zero and
        /// null.
        /// </summary>
        internal IHostEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_FormChangeDelegate = null;
            this.m_ScriptChangeDelegate = null;
            this.m_ScriptStopDelegate = null;
            this.m_BeforeScriptStopDelegate = null;
            this.m_ScriptRunDelegate = null;
            this.m_BeforeScriptRunDelegate = null;
            this.m_FormRemoveDelegate = null;
            this.m_FormRenameDelegate = null;
            this.m_FormAddDelegate = null;
            this.m_ScriptRemoveDelegate = null;
            this.m_ScriptRenameDelegate = null;
            this.m_ScriptAddDelegate = null;
            this.m_ObjectNeedDelegate = null;
        }

        /// <summary>
        /// Param is passed by reference so the handler can write back a value the host reads after
        /// the call returns.
        /// </summary>
        public void BeforeScriptRun(Project Project, Script Script, ref object Param)
        {
            // The field is copied into a local before the null check. A concurrent reassignment to
            // null then cannot cause a NullReferenceException between the check and the call.
            // Every callback below follows this pattern.
            IHostEvents_BeforeScriptRunEventHandler handler = this.m_BeforeScriptRunDelegate;
            if (handler != null)
            {
                // Whatever the handler assigns to Param is what the host gets back; with no
                // handler, Param returns unchanged.
                handler(Project, Script, ref Param);
            }
        }

        /// <summary>
        /// Unlike ScriptStop, this carries no error code.
        /// </summary>
        public void BeforeScriptStop(Project Project, Script Script)
        {
            IHostEvents_BeforeScriptStopEventHandler handler = this.m_BeforeScriptStopDelegate;
            if (handler != null)
            {
                handler(Project, Script);
            }
        }

        /// <summary>
        /// The four form callbacks have the same parameters, but each uses its own delegate type. A
        /// handler built for one cannot be stored in another's field without wrapping it.
        /// </summary>
        public void FormAdd(Project Project, Script Script, Form Form)
        {
            IHostEvents_FormAddEventHandler handler = this.m_FormAddDelegate;
            if (handler != null)
            {
                handler(Project, Script, Form);
            }
        }

        public void FormChange(Project Project, Script Script, Form Form)
        {
            IHostEvents_FormChangeEventHandler handler = this.m_FormChangeDelegate;
            if (handler != null)
            {
                handler(Project, Script, Form);
            }
        }

        public void FormRemove(Project Project, Script Script, Form Form)
        {
            IHostEvents_FormRemoveEventHandler handler = this.m_FormRemoveDelegate;
            if (handler != null)
            {
                handler(Project, Script, Form);
            }
        }

        public void FormRename(Project Project, Script Script, Form Form)
        {
            IHostEvents_FormRenameEventHandler handler = this.m_FormRenameDelegate;
            if (handler != null)
            {
                handler(Project, Script, Form);
            }
        }

        /// <summary>
        /// This is the only callback that returns a value: the handler's result goes back to the
        /// host as it is.
        /// </summary>
        public object ObjectNeed(string Name, Project Project, Script Script)
        {
            IHostEvents_ObjectNeedEventHandler handler = this.m_ObjectNeedDelegate;
            if (handler != null)
            {
                return handler(Name, Project, Script);
            }
            // With no subscriber, the host gets null rather than an exception.
            return null;
        }

        /// <summary>
        /// The script callbacks pass only Project and Script, so handlers must query those objects
        /// for any further detail.
        /// </summary>
        public void ScriptAdd(Project Project, Script Script)
        {
            IHostEvents_ScriptAddEventHandler handler = this.m_ScriptAddDelegate;
            if (handler != null)
            {
                handler(Project, Script);
            }
        }

        public void ScriptChange(Project Project, Script Script)
        {
            IHostEvents_ScriptChangeEventHandler handler = this.m_ScriptChangeDelegate;
            if (handler != null)
            {
                handler(Project, Script);
            }
        }

        public void ScriptRemove(Project Project, Script Script)
        {
            IHostEvents_ScriptRemoveEventHandler handler = this.m_ScriptRemoveDelegate;
            if (handler != null)
            {
                handler(Project, Script);
            }
        }

        public void ScriptRename(Project Project, Script Script)
        {
            IHostEvents_ScriptRenameEventHandler handler = this.m_ScriptRenameDelegate;
            if (handler != null)
            {
                handler(Project, Script);
            }
        }

        /// <summary>
        /// Unlike BeforeScriptRun, this has no ref parameter, so a handler cannot pass a value back
        /// to the host.
        /// </summary>
        public void ScriptRun(Project Project, Script Script)
        {
            IHostEvents_ScriptRunEventHandler handler = this.m_ScriptRunDelegate;
            if (handler != null)
            {
                handler(Project, Script);
            }
        }

        /// <summary>
        /// ErrCode is forwarded unchanged; its meaning comes from the host.
        /// </summary>
        public void ScriptStop(Project Project, Script Script, int ErrCode)
        {
            IHostEvents_ScriptStopEventHandler handler = this.m_ScriptStopDelegate;
            if (handler != null)
            {
                handler(Project, Script, ErrCode);
            }
        }
    }
}

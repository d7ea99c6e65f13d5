namespace ScriptDebuggerHost
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event sink object whose methods the host calls; each call is forwarded to the matching
    /// delegate field if one is set.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IHostEvents_SinkHelper : IHostEvents
    {
        /// <summary>
        /// Fields are public so the code that connects the sink can set and clear handlers
        /// directly; a null field means that event is ignored.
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
        /// Connection cookie identifying this sink's advise on the host; it is 0 until a connection
        /// stores its value here.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// All handlers start null, so events arriving before any handler is set are dropped
        /// without error.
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
        /// c is passed by reference so the handler can write back a value the host reads after the
        /// call returns.
        /// </summary>
        public void BeforeScriptRun(Project a, Script b, ref object c)
        {
            // Reading the field into a local once keeps the null check and the call on the same
            // delegate even if the field is changed concurrently.
            IHostEvents_BeforeScriptRunEventHandler handler = this.m_BeforeScriptRunDelegate;
            if (handler != null)
            {
                handler(a, b, ref c);
            }
        }

        public void BeforeScriptStop(Project a, Script b)
        {
            IHostEvents_BeforeScriptStopEventHandler handler = this.m_BeforeScriptStopDelegate;
            if (handler != null)
            {
                handler(a, b);
            }
        }

        public void FormAdd(Project a, Script b, Form c)
        {
            IHostEvents_FormAddEventHandler handler = this.m_FormAddDelegate;
            if (handler != null)
            {
                handler(a, b, c);
            }
        }

        public void FormChange(Project a, Script b, Form c)
        {
            IHostEvents_FormChangeEventHandler handler = this.m_FormChangeDelegate;
            if (handler != null)
            {
                handler(a, b, c);
            }
        }

        public void FormRemove(Project a, Script b, Form c)
        {
            IHostEvents_FormRemoveEventHandler handler = this.m_FormRemoveDelegate;
            if (handler != null)
            {
                handler(a, b, c);
            }
        }

        public void FormRename(Project a, Script b, Form c)
        {
            IHostEvents_FormRenameEventHandler handler = this.m_FormRenameDelegate;
            if (handler != null)
            {
                handler(a, b, c);
            }
        }

        /// <summary>
        /// Returns the handler's object to the host; with no handler set the host receives null.
        /// </summary>
        public object ObjectNeed(string a, Project b, Script c)
        {
            IHostEvents_ObjectNeedEventHandler handler = this.m_ObjectNeedDelegate;
            if (handler != null)
            {
                return handler(a, b, c);
            }
            return null;
        }

        public void ScriptAdd(Project a, Script b)
        {
            IHostEvents_ScriptAddEventHandler handler = this.m_ScriptAddDelegate;
            if (handler != null)
            {
                handler(a, b);
            }
        }

        public void ScriptChange(Project a, Script b)
        {
            IHostEvents_ScriptChangeEventHandler handler = this.m_ScriptChangeDelegate;
            if (handler != null)
            {
                handler(a, b);
            }
        }

        public void ScriptRemove(Project a, Script b)
        {
            IHostEvents_ScriptRemoveEventHandler handler = this.m_ScriptRemoveDelegate;
            if (handler != null)
            {
                handler(a, b);
            }
        }

        public void ScriptRename(Project a, Script b)
        {
            IHostEvents_ScriptRenameEventHandler handler = this.m_ScriptRenameDelegate;
            if (handler != null)
            {
                handler(a, b);
            }
        }

        public void ScriptRun(Project a, Script b)
        {
            IHostEvents_ScriptRunEventHandler handler = this.m_ScriptRunDelegate;
            if (handler != null)
            {
                handler(a, b);
            }
        }

        /// <summary>
        /// c is forwarded unchanged; its meaning comes from the host.
        /// </summary>
        public void ScriptStop(Project a, Script b, int c)
        {
            IHostEvents_ScriptStopEventHandler handler = this.m_ScriptStopDelegate;
            if (handler != null)
            {
                handler(a, b, c);
            }
        }
    }
}

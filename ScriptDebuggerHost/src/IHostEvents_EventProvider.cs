/*
 * Connects .NET delegates to a COM event source through the standard connection-point advise
 * protocol. The constructor keeps the source as a container, and the first add_ call runs Init,
 * which looks up the connection point for one fixed interface ID and creates the sink list. Each
 * add_ call advises a new IHostEvents_SinkHelper that holds one delegate, and keeps it together
 * with its cookie. Each remove_ call finds the first matching helper and unadvises it; when that
 * was the last helper, it releases the connection point so the next add starts over with Init. All
 * twenty-six add_ and remove_ methods serialize on the provider's own monitor.
 */
namespace ScriptDebuggerHost
{

  using System;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;

  [ComVisible(false)]
  internal sealed partial class IHostEvents_EventProvider : IHostEvents_Event, IDisposable
  {

    /// <summary>
    /// Set once by the constructor and only read, in Init. Nothing in this class releases it.
    /// </summary>
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Holds one IHostEvents_SinkHelper per added handler of any of the thirteen events, in the
    /// order they were added. It is null until the first add and again after the last helper is
    /// removed.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Shared by all events. Null means the point has not been looked up yet or has been released.
    /// The add_ methods test this field, not the list, to decide whether to call Init; whenever it
    /// is non-null, the list is non-null too.
    /// </summary>
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Runs with the monitor held and only while m_ConnectionPoint is null, so it both finds the
    /// connection point and replaces the sink list with an empty one.
    /// </summary>
    private void Init()
    {
      System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint = null;
      System.Guid eventsGuid;
      // These sixteen bytes form the interface ID passed to FindConnectionPoint. The Guid(byte[])
      // constructor needs exactly sixteen bytes and throws for any other length.
      byte[] guidBytes = new byte[16];
      guidBytes[0] = 42;
      guidBytes[1] = 62;
      guidBytes[2] = 34;
      guidBytes[3] = 16;
      guidBytes[4] = 255;
      guidBytes[5] = 196;
      guidBytes[6] = 18;
      guidBytes[7] = 78;
      guidBytes[8] = 134;
      guidBytes[9] = 127;
      guidBytes[10] = 197;
      guidBytes[11] = 95;
      guidBytes[12] = 159;
      guidBytes[13] = 26;
      guidBytes[14] = 144;
      guidBytes[15] = 234;
      eventsGuid = new System.Guid(guidBytes);
      // If this lookup throws, m_ConnectionPoint stays null and no list is created, so the calling
      // add_ fails as well and the next add runs Init again.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      // Created only after the lookup succeeds. Any earlier list has already been nulled, which
      // happens only when its last helper is removed.
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Backs FormChange. Each call opens a separate COM connection for this one handler even if
    /// that handler was added before, so n adds of one handler give n helpers and need n removes.
    /// </summary>
    public void add_FormChange(IHostEvents_FormChangeEventHandler handler)
    {
      // Locking on the provider itself serializes this call with every other add_ and remove_,
      // since they all read and write the same two fields.
      System.Threading.Monitor.Enter(this);
      try
      {
        // Connects on the first add, or reconnects after a remove dropped the last helper and
        // released the point.
        if (this.m_ConnectionPoint == null)
          this.Init();
        // Only the FormChange field of this helper is set here, so only remove_FormChange can
        // later match it.
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        // Advise hands the helper to the COM source and returns a cookie naming this connection.
        // If Advise throws, nothing has been added to the list yet.
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        // Stored on the helper because Unadvise in the remove_ methods needs exactly this value.
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_FormChangeDelegate = handler;
        // Appended last, so the list holds only helpers whose Advise succeeded. The order matters
        // because removal takes the first match.
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        // Runs even when Init or Advise throws, so a failure never leaves the monitor held.
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Detaches the first sink whose FormChange delegate equals handler. A handler that was never
    /// added changes nothing, and an empty list skips the loop. With no list, before the first add
    /// or after the last removal, it returns at once.
    /// </summary>
    public void remove_FormChange(IHostEvents_FormChangeEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        // Count is read before any removal, so the test below still counts the helper being
        // removed, and a count of 1 means it was the only one.
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            // The null check skips helpers that have no FormChange delegate. Delegate.Equals
            // compares target and method, so a newly built delegate for the same method and object
            // still finds the helper.
            if (sinkHelper.m_FormChangeDelegate != null && sinkHelper.m_FormChangeDelegate.Equals(handler))
            {
              // The helper leaves the list before Unadvise, so if Unadvise throws, the helper is
              // already gone and the finally still releases the monitor.
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              // Example: with helpers [A, B] and A matching, count is 2, so A is removed and
              // unadvised and the loop stops with B still connected. With only [A], count is 1 and
              // execution falls through to the release below.
              if (1 < count)
                break;
              // Drops the runtime's reference to the connection point once no helper uses it. The
              // container is kept for a later Init.
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              // Nulling the list as well as the point restores the starting state: remove_ calls
              // return at once and the next add_ runs Init.
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Same steps as add_FormChange, storing the handler in the ScriptChange field. The helper
    /// joins the same list and connection point as the handlers of every other event.
    /// </summary>
    public void add_ScriptChange(IHostEvents_ScriptChangeEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_ScriptChangeDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Same search as remove_FormChange over the shared list, matching on the ScriptChange field.
    /// Removing the last helper of any event releases the connection point used by all of them.
    /// </summary>
    public void remove_ScriptChange(IHostEvents_ScriptChangeEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            // A null handler never matches, because the stored field must be non-null and Equals
            // with null returns false.
            if (sinkHelper.m_ScriptChangeDelegate != null && sinkHelper.m_ScriptChangeDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              // Only the first match is removed, so a handler added twice is still advised once
              // after one call.
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Adds one ScriptStop connection. As in every add_, Init runs only when m_ConnectionPoint is
    /// null, never merely because the list is empty.
    /// </summary>
    public void add_ScriptStop(IHostEvents_ScriptStopEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_ScriptStopDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Removes the first helper whose ScriptStop delegate equals handler, scanning from the oldest
    /// helper.
    /// </summary>
    public void remove_ScriptStop(IHostEvents_ScriptStopEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_ScriptStopDelegate != null && sinkHelper.m_ScriptStopDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Adds a BeforeScriptStop connection with its own cookie, independent of any ScriptStop
    /// handler.
    /// </summary>
    public void add_BeforeScriptStop(IHostEvents_BeforeScriptStopEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_BeforeScriptStopDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Matches only on the BeforeScriptStop field, so a ScriptStop helper for the same method and
    /// object is left alone.
    /// </summary>
    public void remove_BeforeScriptStop(IHostEvents_BeforeScriptStopEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_BeforeScriptStopDelegate != null && sinkHelper.m_BeforeScriptStopDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Adds one ScriptRun connection. A handler that is also wanted for BeforeScriptRun must be
    /// added to that event separately, where it gets its own helper and cookie.
    /// </summary>
    public void add_ScriptRun(IHostEvents_ScriptRunEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        // Sets only the ScriptRun field, so this helper is passed over by every remove_ method
        // except remove_ScriptRun.
        sinkHelper.m_ScriptRunDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Walks the shared list from index 0 and stops at the first helper whose ScriptRun delegate
    /// equals handler. With no match, the loop ends when index reaches count.
    /// </summary>
    public void remove_ScriptRun(IHostEvents_ScriptRunEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_ScriptRunDelegate != null && sinkHelper.m_ScriptRunDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              // The cookie stored at add time selects which of the point's connections to end; the
              // other helpers keep theirs.
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Adds a BeforeScriptRun connection under the same lazy Init and monitor as every other add_
    /// method.
    /// </summary>
    public void add_BeforeScriptRun(IHostEvents_BeforeScriptRunEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_BeforeScriptRunDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Same removal as the others, keyed on the BeforeScriptRun field. After it drops the only
    /// helper, both fields stay null until the next add.
    /// </summary>
    public void remove_BeforeScriptRun(IHostEvents_BeforeScriptRunEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_BeforeScriptRunDelegate != null && sinkHelper.m_BeforeScriptRunDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Backs FormRemove. As in every add_, a null handler is still advised and stored, but its null
    /// field is always skipped by the null check in remove_FormRemove.
    /// </summary>
    public void add_FormRemove(IHostEvents_FormRemoveEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_FormRemoveDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Searches by the FormRemove field only, from the oldest helper to the newest.
    /// </summary>
    public void remove_FormRemove(IHostEvents_FormRemoveEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_FormRemoveDelegate != null && sinkHelper.m_FormRemoveDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              // Breaking right after RemoveAt matters because count is now stale, and continuing
              // could read one index past the shortened list.
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Adds a FormRename connection. There is no check for a handler that is already present, so
    /// every call advises and appends a new helper.
    /// </summary>
    public void add_FormRename(IHostEvents_FormRenameEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_FormRenameDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Matches on the FormRename field. Unadvise always runs before ReleaseComObject, so the last
    /// connection is ended while the point is still usable.
    /// </summary>
    public void remove_FormRename(IHostEvents_FormRenameEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_FormRenameDelegate != null && sinkHelper.m_FormRenameDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Adds a FormAdd connection. Once Init has run, the list exists, so Add never meets a null
    /// list while the point is set.
    /// </summary>
    public void add_FormAdd(IHostEvents_FormAddEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_FormAddDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Same search keyed on the FormAdd field. A non-null empty list arises only when an add fails
    /// after Init; then count is 0 and the loop is skipped.
    /// </summary>
    public void remove_FormAdd(IHostEvents_FormAddEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_FormAddDelegate != null && sinkHelper.m_FormAddDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Adds a ScriptRemove connection through the same sequence as add_FormChange: Advise, then
    /// store the cookie and delegate, then append.
    /// </summary>
    public void add_ScriptRemove(IHostEvents_ScriptRemoveEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_ScriptRemoveDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Scans every helper, not just ScriptRemove ones, because all events share the one list; the
    /// null check passes over helpers of other events.
    /// </summary>
    public void remove_ScriptRemove(IHostEvents_ScriptRemoveEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_ScriptRemoveDelegate != null && sinkHelper.m_ScriptRemoveDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Adds a ScriptRename connection. Its cookie is kept only on this helper, so losing the helper
    /// from the list would leave no way to Unadvise it here.
    /// </summary>
    public void add_ScriptRename(IHostEvents_ScriptRenameEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_ScriptRenameDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Removes one ScriptRename helper per call. The connection point is released only when that
    /// helper was the last one of any event.
    /// </summary>
    public void remove_ScriptRename(IHostEvents_ScriptRenameEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_ScriptRenameDelegate != null && sinkHelper.m_ScriptRenameDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Adds a ScriptAdd connection under the monitor, initializing the connection point first if no
    /// connection is open.
    /// </summary>
    public void add_ScriptAdd(IHostEvents_ScriptAddEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_ScriptAddDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Keyed on the ScriptAdd field. With a null list it returns before reading Count, and the
    /// finally still releases the monitor.
    /// </summary>
    public void remove_ScriptAdd(IHostEvents_ScriptAddEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_ScriptAddDelegate != null && sinkHelper.m_ScriptAddDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Adds an ObjectNeed connection, the last of the thirteen add_ methods, with the same order of
    /// Init, Advise, cookie, delegate and append.
    /// </summary>
    public void add_ObjectNeed(IHostEvents_ObjectNeedEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        IHostEvents_SinkHelper sinkHelper = new IHostEvents_SinkHelper();
        int cookie = 0;
        this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
        sinkHelper.m_dwCookie = cookie;
        sinkHelper.m_ObjectNeedDelegate = handler;
        this.m_aEventSinkHelpers.Add(sinkHelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Keyed on the ObjectNeed field, with the same first-match, stale-count break and last-helper
    /// release as every other remove_ method.
    /// </summary>
    public void remove_ObjectNeed(IHostEvents_ObjectNeedEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 < count)
          do
          {
            IHostEvents_SinkHelper sinkHelper = (IHostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
            if (sinkHelper.m_ObjectNeedDelegate != null && sinkHelper.m_ObjectNeedDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
              if (1 < count)
                break;
              System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
              break;
            }
            index = index + 1;
          } 
          while (index < count);
      }
      finally
      {
        // Releases the monitor on every path, including the early return for a null list.
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Only stores the source. No COM call happens until the first add_, so a provider whose events
    /// nobody subscribes to opens no connection.
    /// </summary>
    public IHostEvents_EventProvider(object source)
    {
      // The cast throws InvalidCastException when source does not implement the container
      // interface. A null source passes the cast and fails only when the first add_ reaches
      // FindConnectionPoint in Init.
      this.m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)source;
    }

    /// <summary>
    /// Ends use of the provider by running finalization directly instead of waiting for the garbage
    /// collector.
    /// </summary>
    public void Dispose()
    {
      // Finalize is looked up on object, where it is protected, hence the NonPublic flag.
      // Reflection calls it as a virtual method on this instance, so the Finalize of the
      // provider's runtime type is the one that runs.
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      // Stops the garbage collector from running Finalize a second time after it was just called.
      System.GC.SuppressFinalize(this);
    }

  }

}

/*
 * Implements the thirteen events of IHostEvents_Event explicitly, so they can be reached only
 * through an IHostEvents_Event reference and not through the provider's own type. Each accessor
 * passes its delegate unchanged to the public add_ or remove_ method of the same name in this
 * class. Those methods do the connection-point work under the provider's lock, so nothing is
 * stored here.
 */
namespace ScriptDebuggerHost
{

  /// <summary>
  /// The events of IHostEvents_Event, each handed to its add and remove method in the other part.
  /// </summary>
  internal sealed partial class IHostEvents_EventProvider
  {

    /// <summary>
    /// A += on an IHostEvents_Event reference lands here. Each += creates its own helper and COM
    /// connection in add_FormChange, so adding the same handler twice takes two -= to undo.
    /// </summary>
    event IHostEvents_FormChangeEventHandler IHostEvents_Event.FormChange
    {
      add { this.add_FormChange(value); }
      remove { this.remove_FormChange(value); }
    }

    event IHostEvents_ScriptChangeEventHandler IHostEvents_Event.ScriptChange
    {
      add { this.add_ScriptChange(value); }
      remove { this.remove_ScriptChange(value); }
    }

    event IHostEvents_ScriptStopEventHandler IHostEvents_Event.ScriptStop
    {
      add { this.add_ScriptStop(value); }
      remove { this.remove_ScriptStop(value); }
    }

    event IHostEvents_BeforeScriptStopEventHandler IHostEvents_Event.BeforeScriptStop
    {
      add { this.add_BeforeScriptStop(value); }
      remove { this.remove_BeforeScriptStop(value); }
    }

    event IHostEvents_ScriptRunEventHandler IHostEvents_Event.ScriptRun
    {
      add { this.add_ScriptRun(value); }
      remove { this.remove_ScriptRun(value); }
    }

    event IHostEvents_BeforeScriptRunEventHandler IHostEvents_Event.BeforeScriptRun
    {
      add { this.add_BeforeScriptRun(value); }
      remove { this.remove_BeforeScriptRun(value); }
    }

    event IHostEvents_FormRemoveEventHandler IHostEvents_Event.FormRemove
    {
      add { this.add_FormRemove(value); }
      remove { this.remove_FormRemove(value); }
    }

    event IHostEvents_FormRenameEventHandler IHostEvents_Event.FormRename
    {
      add { this.add_FormRename(value); }
      remove { this.remove_FormRename(value); }
    }

    event IHostEvents_FormAddEventHandler IHostEvents_Event.FormAdd
    {
      add { this.add_FormAdd(value); }
      remove { this.remove_FormAdd(value); }
    }

    event IHostEvents_ScriptRemoveEventHandler IHostEvents_Event.ScriptRemove
    {
      add { this.add_ScriptRemove(value); }
      remove { this.remove_ScriptRemove(value); }
    }

    event IHostEvents_ScriptRenameEventHandler IHostEvents_Event.ScriptRename
    {
      add { this.add_ScriptRename(value); }
      remove { this.remove_ScriptRename(value); }
    }

    event IHostEvents_ScriptAddEventHandler IHostEvents_Event.ScriptAdd
    {
      add { this.add_ScriptAdd(value); }
      remove { this.remove_ScriptAdd(value); }
    }

    /// <summary>
    /// As with the other twelve events, the delegate type here is specific to ObjectNeed, so the
    /// compiler routes it only to add_ObjectNeed and remove_ObjectNeed.
    /// </summary>
    event IHostEvents_ObjectNeedEventHandler IHostEvents_Event.ObjectNeed
    {
      add { this.add_ObjectNeed(value); }
      remove { this.remove_ObjectNeed(value); }
    }

  }

}

/*
 * Member kinds with explicit numbers; declaration order differs from numeric order, so only the
 * values matter.
 */
namespace ScriptDebuggerHost
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("EF5C5E65-3F04-462A-91BF-51EA84BC791B")]
    public enum FuncType
    {
        ftDefaultMethod = 0,
        ftDefaultProperty = 2,
        ftEnum = 5,
        ftEnumConst = 6,
        ftEvent = 4,
        ftMethod = 1,
        ftProperty = 3
    }
}

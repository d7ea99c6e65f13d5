/*
 * Drives Form1 through its buttons under xUnit and checks four things: RunStop runs and then stops
 * the script, ShowIDE opens a debugger window that closing Form1 hides, closing writes Storage.prj
 * back, and host events reach only the handlers still subscribed. xUnit builds a new Form1Tests
 * for each test. Each test therefore gets its own temporary folder, which the constructor makes
 * current and Dispose restores and deletes. Tests close the forms they show, mostly in finally
 * blocks so that a failed assertion still closes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ScriptDebuggerHost;
using Xunit;

// Mono's Windows Forms wants one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDHostProject.Tests
{
	/// <summary>
	/// Each test shows a Form1 in a temporary current folder holding a copy of Storage.prj, and
	/// clicks its buttons as a user would.
	/// </summary>
	public class Form1Tests : IDisposable
	{
		private readonly string previousFolder = Environment.CurrentDirectory;
		private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public Form1Tests()
		{
			Directory.CreateDirectory(folder);
			// The file is copied from the test output folder, so each test can change or delete
			// its own copy and the original is left alone.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Storage.prj"), Path.Combine(folder, "Storage.prj"));
			Environment.CurrentDirectory = folder;
		}

		public void Dispose()
		{
			// The previous folder is restored first, so the temporary folder is no longer the
			// current one when it is deleted.
			Environment.CurrentDirectory = previousFolder;
			Directory.Delete(folder, true);
		}

		private static Form1 ShowForm1()
		{
			var form = new Form1();
			form.Show();
			return form;
		}

		private static void Click(Form1 form, string button)
		{
			((Button) form.Controls[button]).PerformClick();
		}

		private static void AssertRunsAndStops(Form1 form)
		{
			Click(form, "RunStop");
			// The first click must set Form1's caption from its current size before PerformClick
			// returns. For example, a form 300 wide and 200 high must read "Size 300 x 200".
			Assert.Equal("Size " + form.Size.Width + " x " + form.Size.Height, form.Text);
			Assert.True(form.Script.IsRun);
			Click(form, "RunStop");
			Assert.False(form.Script.IsRun);
		}

		[Fact]
		public void RunStopRunsTheScriptThenStopsIt()
		{
			var form = ShowForm1();
			try
			{
				AssertRunsAndStops(form);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ShowIdeOpensTheDebuggerAndClosingHidesIt()
		{
			var form = ShowForm1();
			System.Windows.Forms.Form debugger;
			try
			{
				Click(form, "ShowIDE");
				// Single fails unless exactly one visible form other than Form1 is open, and that
				// form is taken to be the debugger.
				debugger = Application.OpenForms.Cast<System.Windows.Forms.Form>().Single(other => other != form && other.Visible);
				Assert.Equal("CSHARP Host", debugger.Text);
			}
			finally
			{
				form.Close();
			}
			// This check runs after the finally block, so it proves that closing Form1 hid the
			// debugger.
			Assert.False(debugger.Visible);
		}

		[Fact]
		public void ClosingSavesTheProject()
		{
			var form = ShowForm1();
			// The copy is deleted before Close, so a file found afterwards must have been written
			// by the close. The second form then loads that saved file and runs it.
			File.Delete("Storage.prj");
			form.Close();
			Assert.True(File.Exists("Storage.prj"));
			var second = ShowForm1();
			try
			{
				AssertRunsAndStops(second);
			}
			finally
			{
				second.Close();
			}
		}

		[Fact]
		public void HostEventsReachOnlyTheirHandlers()
		{
			var form = ShowForm1();
			try
			{
				// Made as the .NET Framework runtime makes it for host.ScriptRun += handler.
				var providerType = typeof(IHostEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
				var events = (IHostEvents_Event) Activator.CreateInstance(providerType, form.Host);
				var calls = new List<string>();
				IHostEvents_ScriptRunEventHandler removed = (project, script) => calls.Add("removed run");
				// Removing a handler before it was ever added must do nothing. The expected calls
				// show three things: the added-then-removed handler never runs, removing a fresh
				// lambda leaves the others in place, and neither run nor stop fires FormAdd.
				// ScriptStop must also report error code 0.
				events.ScriptRun -= removed;
				events.ScriptRun += removed;
				events.ScriptRun += (project, script) => calls.Add(project == form.Project && script == form.Script ? "run" : "run of another");
				events.ScriptStop += (project, script, errCode) => calls.Add(script == form.Script ? "stop " + errCode : "stop of another");
				events.FormAdd += (project, script, added) => calls.Add("form added");
				events.ScriptRun -= removed;
				events.ScriptRun -= (project, script) => calls.Add("never added");

				Click(form, "RunStop");
				Click(form, "RunStop");

				Assert.Equal(new[] { "run", "stop 0" }, calls);
			}
			finally
			{
				form.Close();
			}
		}
	}
}

/*
 * Hosts a script debugger in a Windows Forms window. On load it creates the host, loads a project
 * from Storage.prj, exposes this form to scripts as BasicForm with a declared set of members, and
 * fetches the script named Script. Two buttons open the debugger IDE and toggle the script. On
 * close the debugger is hidden and the project is saved back to the same file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SDHostProject
{
	public class Form1 : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Button RunStop;
		internal System.Windows.Forms.Button ShowIDE;
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			 this.RunStop = new System.Windows.Forms.Button();
			 this.ShowIDE = new System.Windows.Forms.Button();
			 this.SuspendLayout();
			//
			// RunStop
			//
			 this.RunStop.Location = new System.Drawing.Point(168, 40);
			 this.RunStop.Name = "RunStop";
			 this.RunStop.Size = new System.Drawing.Size(112, 23);
			 this.RunStop.TabIndex = 3;
			 this.RunStop.Text = "Run/Stop Script";
			 this.RunStop.Click += new System.EventHandler(this.RunStop_Click);
			//
			// ShowIDE
			//
			 this.ShowIDE.Location = new System.Drawing.Point(168, 8);
			 this.ShowIDE.Name = "ShowIDE";
			 this.ShowIDE.Size = new System.Drawing.Size(112, 23);
			 this.ShowIDE.TabIndex = 2;
			 this.ShowIDE.Text = "Show IDE";
			 this.ShowIDE.Click += new System.EventHandler(this.ShowIDE_Click);
			//
			// Form1
			//
			 this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			 this.ClientSize = new System.Drawing.Size(292, 134);
			 this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		this.RunStop,
																		this.ShowIDE});
			 this.Name = "Form1";
			 this.Text = "Form1";
			 this.Load += new System.EventHandler(this.Form1_Load);
			 this.Closed += new System.EventHandler(this.Form1_Closed);
			 this.ResumeLayout(false);

		}
		#endregion

		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}

		public ScriptDebuggerHost.Host Host;
		public ScriptDebuggerHost.Project Project;
		public ScriptDebuggerHost.Script Script;

		private void ShowIDE_Click(object sender, System.EventArgs e)
		{
			Host.ShowDebugger(true);		
		}

		private void RunStop_Click(object sender, System.EventArgs e)
		{
			// IsRun picks the branch: a running script is stopped, otherwise it is started.
			if (Script.IsRun)
			{
			    Script.Stop();
			}
			else
			{
				Script.Run();
			}
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			Host = new ScriptDebuggerHost.Host();

			Host.ClientName = "CSHARP Host";
			// The form's window handle is passed to the host as an int.
			Host.ClientHandle = this.Handle.ToInt32();

			Project = Host.Projects.Add("Project");
			Project.LoadFromFile("Storage.prj");

			Project.AddNamedItem("BasicForm", this);

			// Each call declares one BasicForm member to scripts, with its signature and whether
			// it is a property or a method; nested members use dotted names such as Size.Height.
			Project.AddNamedItemFunc("BasicForm", "Text", "Text As String", ScriptDebuggerHost.FuncType.ftProperty);
			Project.AddNamedItemFunc("BasicForm", "Visible", "Visible As Boolean", ScriptDebuggerHost.FuncType.ftProperty);
			Project.AddNamedItemFunc("BasicForm", "Show", "Sub Show()", ScriptDebuggerHost.FuncType.ftMethod);
			Project.AddNamedItemFunc("BasicForm", "Hide", "Sub Hide()", ScriptDebuggerHost.FuncType.ftMethod);
			Project.AddNamedItemFunc("BasicForm", "Size", "Size As Size", ScriptDebuggerHost.FuncType.ftProperty);
			Project.AddNamedItemFunc("BasicForm", "Size.Height", "Height As Integer", ScriptDebuggerHost.FuncType.ftProperty);
			Project.AddNamedItemFunc("BasicForm", "Size.Width", "Width As Integer", ScriptDebuggerHost.FuncType.ftProperty);
			
			Script = Project.Scripts.Item("Script");
		}

		private void Form1_Closed(object sender, System.EventArgs e)
		{
			Host.ShowDebugger(false);

			Script = null;

			// Saves to the same file Load read from, so script changes carry over to the next run.
			Project.SaveToFile("Storage.prj");
			Project = null;			
			Host = null;
		}
	}
}

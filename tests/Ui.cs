using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms of all tests share one display, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

namespace TusagaAktifFormatDuzenleme.Tests
{
	// Drives the program's window as a user does: on an STA thread of its own, with the form shown.
	static class Ui
	{
		// The form loads its templates next to the running executable, which under dotnet test is
		// the test host, so the templates built beside the tests are copied there.
		static Ui()
		{
			string templates=Path.Combine("Plugins","TusagaAktifFormatDuzenleme");
			string target=Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),templates);
			Directory.CreateDirectory(target);
			foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,templates)))
				File.Copy(file,Path.Combine(target,Path.GetFileName(file)),true);
		}

		public static void Run(Action action)
		{
			Exception failure=null;
			Thread thread=new Thread(() => { try { action(); } catch (Exception e) { failure=e; } });
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure!=null)
				throw new Exception("The UI thread failed: "+failure.Message,failure);
		}

		// Shows a new main window on its own thread, hands it to use, and closes it.
		public static void WithForm(Action<Form> use)
		{
			Run(() =>
			{
				using (frmTUSAGAMain form=new frmTUSAGAMain())
				{
					form.Show();
					use(form);
				}
			});
		}

		public static void Fill(Form form,string textBox,string text)
		{
			Find<TextBox>(form,textBox).Text=text;
		}

		public static T Find<T>(Form form,string name) where T : Control
		{
			return (T)form.Controls.Find(name,true)[0];
		}

		// Presses the button and returns the captions of the dialogs it opens. A dialog is modal,
		// so a timer hands each one to answer, which closes it unless told otherwise.
		public static List<string> Press(Form form,string button,Action<Form> answer=null)
		{
			List<string> captions=new List<string>();
			System.Windows.Forms.Timer timer=new System.Windows.Forms.Timer();
			timer.Interval=200;
			timer.Tick+=delegate
			{
				List<Form> dialogs=new List<Form>();
				foreach (Form open in Application.OpenForms)
					dialogs.Add(open);
				foreach (Form open in dialogs)
				{
					if (open==form || !open.Visible) continue;
					captions.Add(open.Text);
					if (answer==null) open.Close();
					else answer(open);
				}
			};
			timer.Start();
			Find<Button>(form,button).PerformClick();
			timer.Dispose();
			return captions;
		}
	}
}

/*
 * Starts the real program through its assembly entry point. A timer tick inside its message loop
 * then checks that the main window is visible, with both group captions, a bitmap on each job
 * button and an icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TusagaAktifFormatDuzenleme.Tests
{
	public class StartTests
	{
		[Fact]
		public void ProgramOpensTheMainWindowWithItsGroupsImagesAndIcon()
		{
			Form shown=null;
			Exception failure=null;
			Ui.Run(() =>
			{
				Timer timer=new Timer();
				timer.Interval=200;
				timer.Tick+=delegate
				{
					timer.Stop();
					shown=Application.OpenForms[0];
					try
					{
						Assert.True(shown.Visible);
						Assert.Equal("Poligon Ölçmeleri",Ui.Find<GroupBox>(shown,"groupBox1").Text);
						Assert.Equal("Detay Ölçmeleri",Ui.Find<GroupBox>(shown,"groupBox2").Text);
						foreach (string button in new string[] { "btnPolExcel","btnPolASCII","btnDetayExcel","btnDetayASCII" })
							Assert.IsType<Bitmap>(Ui.Find<Button>(shown,button).Image);
						Assert.NotNull(shown.Icon);
					}
					catch (Exception e)
					{
						// The failure is kept rather than thrown, so the tick still closes the
						// form and Main returns; it is checked afterwards.
						failure=e;
					}
					shown.Close();
				};
				timer.Start();
				typeof(frmTUSAGAMain).Assembly.EntryPoint.Invoke(null,null);
			});

			Assert.IsType<frmTUSAGAMain>(shown);
			Assert.Null(failure);
		}
	}
}

/*
 * Checks that a file name confirmed in the dialog of the first poligon open button lands in
 * txtPolDosya1, and that pressing it again without choosing keeps that name.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TusagaAktifFormatDuzenleme.Tests
{
	public class FileDialogTests
	{
		[Fact]
		public void OpenButtonPutsTheChosenFileIntoItsBoxAndCancelLeavesTheBox()
		{
			// GetTempFileName creates the file empty, so the dialog accepts it as an existing
			// file.
			string file=Path.GetTempFileName();
			Ui.WithForm(form =>
			{
				// Types the name into the dialog's file name box and confirms, as a user does.
				Ui.Press(form,"btnPolDosya1Ac",dialog =>
				{
					foreach (Control control in dialog.Controls)
						if (control is ComboBox && ((ComboBox)control).DropDownStyle==ComboBoxStyle.DropDown)
							control.Text=file;
					((Button)dialog.AcceptButton).PerformClick();
				});
				Assert.Equal(file,Ui.Find<TextBox>(form,"txtPolDosya1").Text);

				Ui.Press(form,"btnPolDosya1Ac");
				Assert.Equal(file,Ui.Find<TextBox>(form,"txtPolDosya1").Text);
			});
			File.Delete(file);
		}
	}
}

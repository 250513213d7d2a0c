namespace TusagaAktifFormatDuzenleme.Properties
{
	/// <summary>
	/// Strongly typed access to the images in Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan==null)
					resourceMan=new System.Resources.ResourceManager("TusagaAktifFormatDuzenleme.Properties.Resources",typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static System.Drawing.Bitmap page_excel
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("page_excel"); }
		}

		internal static System.Drawing.Bitmap page_white_text
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("page_white_text"); }
		}
	}
}

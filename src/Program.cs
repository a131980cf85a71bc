using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PixIt
{
	public static class Program
	{
		const string Usage = "PixIt.exe [-frame None|Thin|CaptionBottom|CaptionTop|Wide] [-color NAME|#RRGGBB] [-prefix TEXT] [-date TEXT] [picture ...]";

		[STAThread]
		static void Main(string[] args)
		{
			PixitConfig config;
			try
			{
				config = ReadConfig(args);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + Environment.NewLine + "Usage: " + Usage);
				return;
			}

			// With no picture named, the user picks them. This is also what Load More Pictures
			// brings back, since Application.Restart starts again with the same arguments.
			if (config.FileNames.Length == 0)
			{
				OpenFileDialog openDialog = new OpenFileDialog();
				openDialog.Multiselect = true;
				openDialog.Filter = "Pictures|*.jpg;*.jpeg;*.png;*.bmp;*.gif|All files|*.*";
				if (openDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				config.FileNames = openDialog.FileNames;
			}

			// Shown before Init, so each thumbnail appears as it is loaded.
			MainForm form = new MainForm();
			form.Show();
			form.Init(config);
			Application.Run(form);
		}

		/// <summary>
		/// Builds the batch settings from the command line. An unknown option or a bad value
		/// throws.
		/// </summary>
		public static PixitConfig ReadConfig(string[] args)
		{
			PixitConfig config = new PixitConfig();
			config.Frame = FrameType.None;
			config.FrameColor = Color.White;
			List<string> fileNames = new List<string>();

			for (int i = 0; i < args.Length; i++)
			{
				if (!args[i].StartsWith("-"))
				{
					fileNames.Add(args[i]);
					continue;
				}
				if (i + 1 == args.Length)
				{
					throw new ArgumentException("No value after " + args[i] + ".");
				}
				string option = args[i];
				string value = args[++i];
				switch (option)
				{
					case "-frame":
						if (!Enum.IsDefined(typeof(FrameType), value))
						{
							throw new ArgumentException("Unknown frame " + value + ".");
						}
						config.Frame = (FrameType)Enum.Parse(typeof(FrameType), value);
						break;
					case "-color":
						config.FrameColor = ColorTranslator.FromHtml(value);
						break;
					case "-prefix":
						config.FilePrefix = value;
						break;
					case "-date":
						config.DateStamp = value;
						break;
					default:
						throw new ArgumentException("Unknown option " + option + ".");
				}
			}

			config.FileNames = fileNames.ToArray();
			return config;
		}
	}
}

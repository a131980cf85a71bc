/*
 * Drives MainForm the way a user would, through its named controls, and checks the results mostly
 * by reading pixels of the preview bitmap. xUnit builds a new instance for each test, so each test
 * gets its own temp directory of generated JPEGs, which is deleted afterwards along with anything
 * saved there. Each test builds the form as Main does: ReadConfig, then Show, then Init. Protected
 * event methods are raised through reflection. The assembly attribute makes the tests run one at a
 * time, so only one test's forms are open at once.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PixIt;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PixIt.Tests
{
	/// <summary>
	/// Each test builds the config as Program does, shows a MainForm, calls Init and drives the
	/// form through its own controls. No test opens a modal dialog.
	/// </summary>
	public class PixItTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so each instance gets a distinct
		/// folder name.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "pixit-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// The fill colour of every generated picture, and so the colour expected at the corner
		/// when there is no frame.
		/// </summary>
		static readonly Color Sky = Color.FromArgb(135, 206, 235);

		public PixItTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			// The delete is recursive, so it also removes the framed files that the Save tests
			// write beside their sources.
			Directory.Delete(dir, true);
		}

		/// <summary>A sky-blue JPEG with a red block in its top-left quarter.</summary>
		string MakeJpeg(string name, int width, int height)
		{
			string path = Path.Combine(dir, name);
			using (Bitmap bmp = new Bitmap(width, height))
			using (Graphics gr = Graphics.FromImage(bmp))
			{
				gr.Clear(Sky);
				// For an 800x600 picture the red block covers x 0-199 and y 0-149, which the
				// rotate test relies on.
				gr.FillRectangle(Brushes.Red, 0, 0, width / 4, height / 4);
				bmp.Save(path, ImageFormat.Jpeg);
			}
			return path;
		}

		/// <summary>
		/// Calls Show before Init, as Main does, so the panel is laid out before the thumbnails are
		/// made.
		/// </summary>
		static MainForm Open(params string[] args)
		{
			MainForm form = new MainForm();
			form.Show();
			form.Init(Program.ReadConfig(args));
			return form;
		}

		static T Find<T>(Form form, string name) where T : Control
		{
			// Searches nested controls too. An unknown name throws IndexOutOfRangeException
			// instead of returning null.
			return (T)form.Controls.Find(name, true)[0];
		}

		static Bitmap Preview(Form form)
		{
			return (Bitmap)Find<PictureBox>(form, "mainImageBox").Image;
		}

		static PictureBox Thumbnail(Form form, int index)
		{
			// Each entry in allImagesPanel is a container whose first child is the thumbnail
			// PictureBox, so a test reaches the container through Parent.
			return (PictureBox)Find<FlowLayoutPanel>(form, "allImagesPanel").Controls[index].Controls[0];
		}

		/// <summary>Raises a control's event (Click, Validated) as the user's action would.</summary>
		static void Raise(Control control, string onEvent)
		{
			// GetMethod is called on typeof(Control), so any control can be passed. Invoke on the
			// protected virtual still runs the control's override and its handlers.
			typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		static bool Near(Color a, Color b)
		{
			// Takes the sum of channel differences and ignores alpha, to allow for JPEG loss. For
			// example, Navy (0,0,128) against (10,10,150) gives 42, which counts as near.
			return Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) < 80;
		}

		static bool Has(Bitmap bmp, Rectangle area, Color color)
		{
			// Uses GetPixel on every pixel. A rectangle with zero height or width gives false.
			for (int y = area.Top; y < area.Bottom; y++)
				for (int x = area.Left; x < area.Right; x++)
					if (Near(bmp.GetPixel(x, y), color)) return true;
			return false;
		}

		[Fact]
		public void Start_ReadsTheCommandLine_AndRefusesBadOptions()
		{
			PixitConfig config = Program.ReadConfig(new[] { "-frame", "CaptionTop", "-color", "#102030", "-prefix", "framed_", "-date", "13 Dec 2026", "a.jpg", "b.jpg" });
			Assert.Equal(FrameType.CaptionTop, config.Frame);
			// Compares ToArgb values because Color equality also compares names, so Navy would not
			// equal FromArgb(0,0,128).
			Assert.Equal(Color.FromArgb(16, 32, 48).ToArgb(), config.FrameColor.ToArgb());
			Assert.Equal("framed_", config.FilePrefix);
			Assert.Equal("13 Dec 2026", config.DateStamp);
			Assert.Equal(new[] { "a.jpg", "b.jpg" }, config.FileNames);

			config = Program.ReadConfig(new[] { "a.jpg" });
			Assert.Equal(FrameType.None, config.Frame);
			Assert.Equal(Color.White.ToArgb(), config.FrameColor.ToArgb());
			Assert.Null(config.DateStamp);

			// Enum.IsDefined with a string matches names only, so "7" is refused even though
			// Enum.Parse would accept it. A trailing "-date" with no value also throws.
			foreach (string[] bad in new[] { new[] { "-frame", "Square" }, new[] { "-frame", "7" }, new[] { "-color", "nosuch" }, new[] { "-size", "4" }, new[] { "a.jpg", "-date" } })
			{
				Assert.ThrowsAny<Exception>(() => Program.ReadConfig(bad));
			}
		}

		[Fact]
		public void OpenBatch_ShowsFittedThumbnails_AndSelectsTheFirst()
		{
			using (MainForm form = Open("-prefix", "framed_", MakeJpeg("a.jpg", 800, 600), MakeJpeg("b.jpg", 600, 900), MakeJpeg("c.jpg", 60, 40)))
			{
				// The thumbnail box is the panel width less 40. The 800x600 picture fits by width,
				// and the 600x900 picture fits by height, at two thirds of the box wide.
				int box = Find<FlowLayoutPanel>(form, "allImagesPanel").Width - 40;
				Assert.Equal(new Size(box, (int)(box / (800 / 600.0))), Thumbnail(form, 0).Image.Size);
				Assert.Equal(new Size((int)(box * (600 / 900.0)), box), Thumbnail(form, 1).Image.Size);
				// The 60x40 picture is expected at the full box in both directions.
				Assert.Equal(new Size(box, box), Thumbnail(form, 2).Image.Size);

				Assert.Equal(new Size(800, 600), Preview(form).Size);
				Assert.Equal("framed_a.jpg", Find<TextBox>(form, "fileNameText").Text);
				Assert.True(Find<GroupBox>(form, "picEditGroup").Enabled);
			}

			// A picture as wide as the thumbnail box and taller than it.
			using (MainForm form = new MainForm())
			{
				form.Show();
				int box = Find<FlowLayoutPanel>(form, "allImagesPanel").Width - 40;
				// The picture is sized from the laid-out panel, so it is exactly one box wide.
				form.Init(Program.ReadConfig(new[] { MakeJpeg("tall.jpg", box, box * 2) }));
				Assert.Equal(new Size(box / 2, box), Thumbnail(form, 0).Image.Size);
			}

			// Thumbnails clicked while the batch is still loading.
			using (MainForm form = new MainForm())
			{
				form.Show();
				// Clicks each thumbnail the moment it is added during Init. The first picture must
				// still be the one shown, and thumbnail 1's container must keep the default back
				// colour.
				Find<FlowLayoutPanel>(form, "allImagesPanel").ControlAdded += (s, e) => Raise(e.Control.Controls[0], "OnClick");
				form.Init(Program.ReadConfig(new[] { "-color", "Navy", Path.Combine(dir, "a.jpg"), Path.Combine(dir, "b.jpg") }));
				Assert.Equal(new Size(800, 600), Preview(form).Size);
				Assert.Equal(SystemColors.Control, Thumbnail(form, 1).Parent.BackColor);
				// A Navy frame gives white text on the colour button.
				Assert.Equal(Color.White, Find<Button>(form, "launchColorPickerButton").ForeColor);
			}

			// A batch in which no picture loads: the message is closed as the user would.
			File.WriteAllText(Path.Combine(dir, "bad.jpg"), "not a picture");
			// A Forms Timer ticks on the UI thread and keeps ticking while the modal message is
			// open. On each tick it closes every open form that is not a MainForm.
			using (Timer closer = new Timer())
			{
				closer.Tick += (s, e) => { foreach (Form message in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToArray()) message.Close(); };
				closer.Start();
				using (MainForm form = Open(Path.Combine(dir, "bad.jpg")))
				{
					Assert.True(Find<Button>(form, "loadMorePixButton").Visible);
				}
			}
		}

		[Fact]
		public void FramePreview_HasTheFrameSizeAndColour_ForEachFrameType()
		{
			string a = MakeJpeg("a.jpg", 800, 600);
			// Thin adds 2 px on each side (804x604). The caption frames add a 2 px border plus an
			// 80 px band (600+2+80=682). Wide adds 80 px on every side (960x760).
			var expected = new[] {
				new { Frame = FrameType.None, Size = new Size(800, 600), Caption = false },
				new { Frame = FrameType.Thin, Size = new Size(804, 604), Caption = false },
				new { Frame = FrameType.CaptionBottom, Size = new Size(804, 682), Caption = true },
				new { Frame = FrameType.CaptionTop, Size = new Size(804, 682), Caption = true },
				new { Frame = FrameType.Wide, Size = new Size(960, 760), Caption = true },
			};
			foreach (var e in expected)
			{
				using (MainForm form = Open("-frame", e.Frame.ToString(), "-color", "Navy", a))
				{
					Bitmap preview = Preview(form);
					Assert.Equal(e.Size, preview.Size);
					// Takes the bottom-right pixel, which is frame colour when there is a frame
					// and Sky when there is none.
					Color corner = preview.GetPixel(preview.Width - 1, preview.Height - 1);
					Assert.True(Near(e.Frame == FrameType.None ? Sky : Color.Navy, corner), e.Frame + ": " + corner);
					Assert.Equal(e.Caption, Find<TextBox>(form, "captionText").Enabled);
					Assert.Equal(e.Caption, Find<Button>(form, "launchColorPickerButton").Enabled);
				}
			}
		}

		[Fact]
		public void Caption_IsDrawnInItsBand_AndStaysWithItsPicture()
		{
			string a = MakeJpeg("a.jpg", 800, 600), b = MakeJpeg("b.jpg", 600, 900);
			foreach (FrameType frame in new[] { FrameType.CaptionBottom, FrameType.Wide, FrameType.CaptionTop })
			{
				using (MainForm form = Open("-frame", frame.ToString(), a, b))
				{
					// White frame, so the text is black. The bands are taken a few pixels inside,
					// clear of the Wide frame's line.
					int side = frame == FrameType.Wide ? 80 : 2;
					int top = frame == FrameType.CaptionBottom ? 2 : 80;
					int bottom = frame == FrameType.CaptionTop ? 2 : 80;
					Rectangle topBand = new Rectangle(side + 3, 0, 800 - 6, Math.Max(0, top - 3));
					Rectangle bottomBand = new Rectangle(side + 3, top + 600 + 3, 800 - 6, Math.Max(0, bottom - 3));
					Action captionDrawn = () =>
					{
						Assert.Equal(frame == FrameType.CaptionTop, Has(Preview(form), topBand, Color.Black));
						Assert.Equal(frame != FrameType.CaptionTop, Has(Preview(form), bottomBand, Color.Black));
					};

					TextBox captionText = Find<TextBox>(form, "captionText");
					captionText.Text = "Hello";
					// Setting Text from code does not validate the box, so Validated is raised to
					// commit the caption.
					Raise(captionText, "OnValidated");
					captionDrawn();

					// Moving to the other picture shows its own empty caption. Coming back
					// restores "Hello" and the drawn text.
					Raise(Thumbnail(form, 1), "OnClick");
					Assert.Equal("", captionText.Text);
					Raise(Thumbnail(form, 0), "OnClick");
					Assert.Equal("Hello", captionText.Text);
					captionDrawn();
				}
			}
		}

		[Fact]
		public void TextColour_ContrastsWithTheFrame_AndComesBackWithItsPicture()
		{
			string a = MakeJpeg("a.jpg", 800, 600), b = MakeJpeg("b.jpg", 800, 600);
			using (MainForm form = Open("-frame", "Thin", "-color", "Gray", a))
			{
				// A Gray frame (128,128,128) gets black text, and a Navy frame gets white text.
				Assert.Equal(Color.Black, Find<Button>(form, "launchColorPickerButton").ForeColor);
			}
			using (MainForm form = Open("-frame", "Thin", "-color", "Navy", "-date", "13 Dec 2026", a, b))
			{
				Button colorButton = Find<Button>(form, "launchColorPickerButton");
				Assert.Equal(Color.White, colorButton.ForeColor);

				// What the colour dialog's OK leaves on the button, then the picture is left.
				colorButton.ForeColor = Color.Yellow;
				Raise(Thumbnail(form, 1), "OnClick");
				colorButton.ForeColor = Color.Lime;
				Raise(Thumbnail(form, 0), "OnClick");

				Assert.Equal(Color.Yellow, colorButton.ForeColor);
				Bitmap preview = Preview(form);
				Rectangle dateArea = new Rectangle(500, 540, 300, 60);
				Assert.True(Has(preview, dateArea, Color.Yellow));
				Assert.False(Has(preview, dateArea, Color.Lime));
			}
		}

		[Fact]
		public void DateStamp_IsDrawnAtTheBottomRight()
		{
			using (MainForm form = Open("-date", "13 Dec 2026", MakeJpeg("a.jpg", 800, 600)))
			{
				Bitmap preview = Preview(form);
				// With no frame, black appears only in the bottom-right 200x50 corner of the
				// 800x600 picture.
				Assert.True(Has(preview, new Rectangle(600, 550, 200, 50), Color.Black));
				Assert.False(Has(preview, new Rectangle(0, 300, 400, 300), Color.Black));
				Assert.False(Has(preview, new Rectangle(400, 0, 400, 500), Color.Black));
			}
		}

		[Fact]
		public void Rotate_TurnsAQuarterTurn_TheWayEachIconIsNamed()
		{
			using (MainForm form = Open(MakeJpeg("a.jpg", 800, 600)))
			{
				// rotateRightButton turns clockwise: the red top-left corner goes to the top right.
				Find<Button>(form, "rotateRightButton").PerformClick();
				Bitmap preview = Preview(form);
				Assert.Equal(new Size(600, 800), preview.Size);
				Assert.True(Near(Color.Red, preview.GetPixel(590, 10)));

				// rotateLeftButton turns anticlockwise, back to the start.
				Find<Button>(form, "rotateLeftButton").PerformClick();
				preview = Preview(form);
				Assert.Equal(new Size(800, 600), preview.Size);
				Assert.True(Near(Color.Red, preview.GetPixel(10, 10)));
			}
		}

		[Fact]
		public void Save_WritesTheFramedJpegBesideTheOriginal_UnderPrefixOrTypedName()
		{
			using (MainForm form = Open("-frame", "CaptionBottom", "-prefix", "framed_", MakeJpeg("a.jpg", 800, 600), MakeJpeg("b.jpg", 600, 900)))
			{
				Button saveButton = Find<Button>(form, "saveButton");
				// Saving writes into the source's folder, drops that picture from the panel and
				// selects the next one.
				saveButton.PerformClick();
				using (Image saved = Image.FromFile(Path.Combine(dir, "framed_a.jpg")))
				{
					Assert.Equal(ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
					Assert.Equal(new Size(804, 682), saved.Size);
				}
				Assert.Single(Find<FlowLayoutPanel>(form, "allImagesPanel").Controls.Cast<Control>());
				TextBox fileNameText = Find<TextBox>(form, "fileNameText");
				Assert.Equal("framed_b.jpg", fileNameText.Text);

				// A typed file name replaces the prefixed name, so no framed_b.jpg is written.
				fileNameText.Text = "beach.jpg";
				saveButton.PerformClick();
				Assert.False(File.Exists(Path.Combine(dir, "framed_b.jpg")));
				using (Image saved = Image.FromFile(Path.Combine(dir, "beach.jpg")))
				{
					Assert.Equal(new Size(604, 992), saved.Size);
				}
			}
		}

		[Fact]
		public void Skip_RemovesThePictureWithoutWriting_AndOffersMoreAtTheEnd()
		{
			using (MainForm form = Open("-prefix", "framed_", MakeJpeg("a.jpg", 800, 600), MakeJpeg("b.jpg", 800, 600)))
			{
				FlowLayoutPanel allImagesPanel = Find<FlowLayoutPanel>(form, "allImagesPanel");
				Button loadMorePixButton = Find<Button>(form, "loadMorePixButton");
				// Skip removes the picture without writing anything. The load-more button appears
				// only once the panel is empty, and the folder then still holds just the two
				// source files.
				Find<Button>(form, "skipButton").PerformClick();
				Assert.Single(allImagesPanel.Controls.Cast<Control>());
				Assert.Equal("framed_b.jpg", Find<TextBox>(form, "fileNameText").Text);
				Assert.False(loadMorePixButton.Visible);

				Find<Button>(form, "skipButton").PerformClick();
				Assert.Empty(allImagesPanel.Controls);
				Assert.True(loadMorePixButton.Visible);
				Assert.Equal(2, Directory.GetFiles(dir).Length);
			}
		}
	}
}

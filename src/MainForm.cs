/*
 * Shows a column of thumbnails for the configured files and lets the user pick one, rotate it, set
 * its caption, file name and text colour, then either save it with its frame and text drawn in or
 * skip it. Init must run after construction; it loads the thumbnails and selects the first one.
 * Selection is held in three places that must stay in step: currentPix, mainImageBox.Tag (the
 * selected thumbnail PictureBox) and each thumbnail's Tag (its PixImage). SelectImage sets them
 * and DeselectImage clears them. Every preview is rebuilt from currentPix by GenerateCurrentImage,
 * and the old bitmap is disposed first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.IO;

namespace PixIt
{
	
	public partial class MainForm : Form
	{
		/// <summary>
		/// The picture being edited, or null when none is selected. The rotate, colour and save
		/// handlers use it without a check; they can only be reached while picEditGroup is enabled,
		/// which SelectImage turns on and DeselectImage turns off.
		/// </summary>
		PixImage currentPix;

		public MainForm()
		{
			InitializeComponent();
		}
		
		
		public void Init(PixitConfig config)
		{
			
			if (config.Frame == FrameType.None || config.Frame == FrameType.Thin)
			{
				captionText.Enabled = false;
				launchColorPickerButton.Enabled = false;
			}

			// The button's text colour is picked to contrast with the frame. A brightness above
			// 0.5 gives black and anything else gives white; SelectImage then hands this colour to
			// each picture the user has not coloured.
			if (config.FrameColor.GetBrightness() > 0.5)
			{
				launchColorPickerButton.ForeColor = Color.Black;
			}
			else
			{
				launchColorPickerButton.ForeColor = Color.White;
			}

			// Loaded after the text colour is set, since a thumbnail can be clicked while loading.
			LoadImages(config);

			// With no picture loaded there is nothing to select, so Load More Pictures is offered.
			if (allImagesPanel.Controls.Count == 0)
			{
				loadMorePixButton.Visible = true;
			}
			else
			{
				// A thumbnail clicked while loading is left first, so only one stays selected.
				DeselectImage();
				SelectFirstImage();
			}
		}

		private void LoadImages(PixitConfig config)
		{
			bool vscrollbar = false;

			// Each thumbnail row is (panel width − 34) pixels tall. If all the rows together are
			// taller than the panel, a scrollbar will appear, so the rows are made 20 pixels
			// narrower. Example: a 174-wide, 535-high panel has 140-high rows, and four files
			// (560) give 154-wide rows.
			if (allImagesPanel.Height < (config.FileNames.Length * (allImagesPanel.Width - 34)))
			{
				vscrollbar = true;
			}

			foreach (string fileName in config.FileNames)
			{
				PixImage pix;

				// A file that fails to load or process is reported and skipped, so the panel may
				// hold fewer thumbnails than FileNames, or none at all.
				try {
					pix = new PixImage(fileName, config);
				}
				catch (IOException ex)
				{
					MessageBox.Show("Unable to load image " + fileName + ". " + ex.Message);
					continue;
				}
				catch (Exception ex)
				{
					MessageBox.Show("Unable to process image " + fileName + ". " + ex.Message);
					continue;
				}

				Panel pnlParent = new Panel();

				if (vscrollbar)
				{
					pnlParent.Width = allImagesPanel.Width - 20;
				}
				else
				{
					pnlParent.Width = allImagesPanel.Width;
				}
				pnlParent.Height = allImagesPanel.Width - 34; 
				pnlParent.Margin = new Padding(0,0,0,0);

				PictureBox pbox = new PictureBox();
				pbox.Dock = DockStyle.Fill;
				// For a 174-wide panel the thumbnail box is 134x134. The picture is scaled into
				// that square by CalculateScaleFrameSize and shown centred.
				pbox.Width = allImagesPanel.Width - 40;
				pbox.Height = allImagesPanel.Width - 40;
				Size frameSize = CalculateScaleFrameSize(pix.Picture.Size, pbox.Size);
				pbox.Image = pix.Picture.GetThumbnailImage(frameSize.Width, frameSize.Height, new Image.GetThumbnailImageAbort(abortimageload), IntPtr.Zero);
				pbox.SizeMode = PictureBoxSizeMode.CenterImage;
				// Only the small thumbnail is kept. The full picture is released here and loaded
				// again by SelectImage when its thumbnail is chosen.
				pix.UnloadImage();
				
				// This Tag links the thumbnail back to its PixImage; SelectImage, DeselectImage
				// and RemoveCurrentImage read it.
				pbox.Tag = pix;
				pbox.Top = 3;
				pbox.Left = 5;
				pbox.Margin = new Padding(0,0,0,0);
				pbox.Click += new EventHandler(pbox_Click);

				pnlParent.Controls.Add(pbox);
				allImagesPanel.Controls.Add(pnlParent);
				// Pumps messages so each thumbnail appears as soon as it loads. This also lets a
				// thumbnail click run in the middle of loading, which Init handles afterwards.
				Application.DoEvents();
			}
		}

		void pbox_Click(object sender, EventArgs e)
		{
			PictureBox pbox = (PictureBox)sender;
			// The button colour is stored on the picture being left and marked as chosen, so
			// SelectImage gives it back when that picture is picked again. While the pictures
			// are still loading, none may be selected yet.
			if (currentPix != null)
			{
				currentPix.TextColor = launchColorPickerButton.ForeColor;
				currentPix.IsUserColor = true;
			}
			DeselectImage();
			SelectImage(pbox);
		}

		
		/// <summary>
		/// Loads the full picture again, then matches up the text colour: a picture the user never
		/// coloured takes the button's current colour, while one the user did colour puts its
		/// colour back on the button. Must follow DeselectImage, because it replaces
		/// mainImageBox.Image without disposing it and expects no other thumbnail to be
		/// highlighted.
		/// </summary>
		void SelectImage(PictureBox pbox)
		{
			PixImage pix = (PixImage)pbox.Tag;
			pix.LoadImage();

			if (!pix.IsUserColor)
			{
				pix.TextColor = launchColorPickerButton.ForeColor;
			}
			else
			{
				launchColorPickerButton.ForeColor = pix.TextColor;
			}

			currentPix = pix;
			mainImageBox.Image = GenerateCurrentImage();
			mainImageBox.SizeMode = PictureBoxSizeMode.Zoom;
			mainImageBox.Tag = pbox;
			pbox.Parent.BackColor = SystemColors.Highlight;

			// currentPix is already set here, so the TextChanged handlers fired by these
			// assignments just write the same values back into it.
			if (pix.Caption != null)
			{
				captionText.Text = pix.Caption;
			}

			fileNameText.Text = pix.FileName;
			picEditGroup.Enabled = true;
		}

		/// <summary>
		/// Does nothing when no picture is selected, so callers may run it unconditionally.
		/// Otherwise it disposes the preview, removes the thumbnail's highlight and unloads that
		/// picture.
		/// </summary>
		void DeselectImage()
		{
			if (mainImageBox.Tag != null)
			{
				mainImageBox.Image.Dispose();
				mainImageBox.Image = null;
				PictureBox pbox = (PictureBox)mainImageBox.Tag;

				//deselect
				pbox.Parent.BackColor = SystemColors.Control;

				//unload the image
				((PixImage)pbox.Tag).UnloadImage();

				//remove the tag
				mainImageBox.Tag = null;
				currentPix = null;
				picEditGroup.Enabled = false;
				// The caption box is cleared only after currentPix is null, so
				// captionText_TextChanged does not wipe the caption of the picture being left.
				captionText.Text = "";
			}
		}
		
		/// <summary>
		/// GetThumbnailImage requires this callback; returning false means the thumbnail is never
		/// cancelled.
		/// </summary>
		bool abortimageload()
		{
			return false;
		}

		/// <summary>
		/// Closing this form ends the whole message loop.
		/// </summary>
		void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Returns a size with the picture's aspect ratio that fits within the frame; a picture no
		/// bigger than the frame gets the frame size itself. When both sides are too big, it fits
		/// to width if the picture is relatively wider than the frame, and to height otherwise.
		/// Example: 800x600 into 134x134 has ratio 1.333 ≥ 1, so the result is 134 by
		/// (int)(134/1.333)=100.
		/// </summary>
		Size CalculateScaleFrameSize(Size picture, Size frame)
		{
			Size result = new Size();
			
			double pictureAspectRatio = picture.Width / (double)picture.Height;
			double frameAspectRatio = frame.Width / (double)frame.Height;
			

			//if the new image fits inside the frame, use the frame size
			if (frame.Width >= picture.Width && frame.Height >= picture.Height)
			{
				result = frame;
			}
			//if the new image has no greater width and greater height
			else if (frame.Width >= picture.Width && frame.Height < picture.Height)
			{
				// Only the height is too big, so the height is fitted. Example: 100x400 into
				// 134x134 gives 134 high and (int)(134*0.25)=33 wide.
				result.Height = frame.Height;
				result.Width = (int)(frame.Height * pictureAspectRatio);

			}
			//if the new image has greater width and no greater height
			else if (frame.Width < picture.Width && frame.Height >= picture.Height)
			{
				result.Width = frame.Width;
				result.Height = (int)(frame.Width / pictureAspectRatio);
			}
			//if image is larger than frame in both directions
			else if (frame.Width < picture.Width && frame.Height < picture.Height)
			{
				//if frame is horizontal
				if (frame.Width >= frame.Height)
				{
					//if image is horizontal
					if (picture.Width >= picture.Height && pictureAspectRatio >= frameAspectRatio)
					{
						result.Width = frame.Width;
						result.Height = (int)(frame.Width / pictureAspectRatio);
					}
					else
					{
						result.Height = frame.Height;
						result.Width = (int)(frame.Height * pictureAspectRatio);
					}
				}
				//if frame is vertical
				else
				{
					//if image is vertical
					if (picture.Width < picture.Height && pictureAspectRatio < frameAspectRatio)
					{
						result.Height = frame.Height;
						result.Width = (int)(frame.Height * pictureAspectRatio);
					}
					else
					{
						result.Width = frame.Width;
						result.Height = (int)(frame.Width / pictureAspectRatio);
					}
				}
			}
			return result;
		}

		void rotateRightButton_Click(object sender, EventArgs e)
		{
			// RotateFlip turns the loaded Picture itself, so a save made afterwards includes the
			// turn.
			currentPix.Picture.RotateFlip(RotateFlipType.Rotate90FlipNone);
			mainImageBox.Image.Dispose();
			mainImageBox.Image = GenerateCurrentImage();
		}

		void rotateLeftButton_Click(object sender, EventArgs e)
		{
			currentPix.Picture.RotateFlip(RotateFlipType.Rotate270FlipNone);
			mainImageBox.Image.Dispose();
			mainImageBox.Image = GenerateCurrentImage();
		}

		void launchColorPickerButton_Click(object sender, EventArgs e)
		{
			// The dialog opens on the current colour, and Cancel changes nothing. Setting
			// IsUserColor makes SelectImage restore this colour later instead of overwriting it.
			colorDialogMain.Color = launchColorPickerButton.ForeColor;
			DialogResult result = colorDialogMain.ShowDialog();
			if (result == DialogResult.OK)
			{
				currentPix.TextColor = colorDialogMain.Color;
				currentPix.IsUserColor = true;
				launchColorPickerButton.ForeColor = currentPix.TextColor;
				mainImageBox.Image.Dispose();
				mainImageBox.Image = GenerateCurrentImage();
			}
		}

		void skipButton_Click(object sender, EventArgs e)
		{
			RemoveCurrentImage();
		}


		/// <summary>
		/// Reads the selected thumbnail before DeselectImage clears mainImageBox.Tag, then removes
		/// that thumbnail's row. The file on disk is not touched here.
		/// </summary>
		void RemoveCurrentImage()
		{
			//get the current image and its pictureBox
			PictureBox pbox = (PictureBox)mainImageBox.Tag;
			//remove pix search info
			DeselectImage();

			//remove the picture box from the flow layout
			Panel pnlParent = (Panel)pbox.Parent;
			allImagesPanel.Controls.Remove(pnlParent);

			//if there are no remaining pictures open the Load More Pictures button
			//otherwise select the first picture
			if (allImagesPanel.Controls.Count == 0)
			{
				loadMorePixButton.Visible = true;
			}
			else
			{
				SelectFirstImage();
			}
		}

		void SelectFirstImage()
		{
			Control pnlParent = allImagesPanel.Controls[0];
			PictureBox pbox = (PictureBox)pnlParent.Controls[0];
			SelectImage(pbox);
			allImagesPanel.ScrollControlIntoView(pnlParent);
		}

		/// <summary>
		/// Saving uses a fresh image because mainImageBox still owns the preview, and the finally
		/// block disposes it whether or not the save worked. On failure the picture stays selected,
		/// so the user can try again or skip it.
		/// </summary>
		void saveButton_Click(object sender, EventArgs e)
		{
			//generate finished image
			Image finalimage = GenerateCurrentImage();

			//save it to the original path;
			try
			{
				SaveJpeg(currentPix.FilePath, finalimage, 100);
			}
			catch (System.Runtime.InteropServices.ExternalException ex)
			{
				MessageBox.Show("Unable to save file. " + ex.Message);
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show("An unexpected error occured while trying to save the image. " + ex.Message);
				return;
			}
			finally
			{
				finalimage.Dispose();
			}

			//remove image from the form and select another one
			RemoveCurrentImage();

		}
		
		/// <summary>
		/// A quality outside 0–100 throws before any encoding. Otherwise the JPEG encoder found by
		/// MIME type is used with Quality as its only parameter.
		/// </summary>
		void SaveJpeg(string path, Image img, long quality)
		{
			if (quality < 0 || quality > 100)
			{
				throw new ArgumentOutOfRangeException("quality must be between 0 and 100.");
			}
			// Encoder parameter for image quality 
			EncoderParameter qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);

			// Jpeg image codec 
			ImageCodecInfo jpegCodec = GetEncoderInfo("image/jpeg");
			EncoderParameters encoderParams = new EncoderParameters(1);
			encoderParams.Param[0] = qualityParam;
			img.Save(path, jpegCodec, encoderParams);
		}


		/// <summary>
		/// Searches the installed GDI+ encoders in order and returns null when none has the
		/// requested MIME type.
		/// </summary>
		private ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			int j;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for (j = 0; j < encoders.Length; ++j)
			{
				if (encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}

		/// <summary>
		/// Builds a new bitmap bigger than the picture by the frame bands, fills it with the frame
		/// colour, then draws the picture, the date stamp and the caption on top. The caller owns
		/// the result and must dispose it. The wide band is a tenth of the longer side: for a
		/// 3000x2000 picture it is 300, so Wide gives a 3600x2600 bitmap.
		/// </summary>
		private Image GenerateCurrentImage()
		{
			Image image;
			int maxframedim = Math.Max(currentPix.Picture.Width, currentPix.Picture.Height) / 10;
			int frameTop;
			int frameBottom;
			int frameSideSize;
			if (currentPix.Frame == FrameType.None)
			{
				frameBottom = 0;
				frameTop = 0;
				frameSideSize = 0;
			}
			else if (currentPix.Frame == FrameType.Thin)
			{
				frameBottom = 2;
				frameTop = 2;
				frameSideSize = 2;
			}
			else if (currentPix.Frame == FrameType.Wide)
			{
				frameBottom = maxframedim;
				frameTop = maxframedim;
				frameSideSize = maxframedim;
			}
			else if (currentPix.Frame == FrameType.CaptionBottom)
			{
				frameBottom = maxframedim;
				frameTop = 2;
				frameSideSize = 2;
			}
			else if (currentPix.Frame == FrameType.CaptionTop)
			{
				frameBottom = 2;
				frameTop = maxframedim;
				frameSideSize = 2;
			}
			else
			{
				throw new Exception("Unknown FrameType");
			}


			image = new Bitmap(currentPix.Picture.Width + frameSideSize * 2, currentPix.Picture.Height + frameTop + frameBottom);
			Graphics gr = Graphics.FromImage(image);
			Point offset = new Point(frameSideSize, frameTop);

			if (currentPix.Frame != FrameType.None)
			{
				gr.Clear(currentPix.FrameColor);

				if (currentPix.Frame == FrameType.Wide)
				{
					// The outline pen is a thousandth of the longer side wide, e.g. 3 for 3000
					// pixels. It is black on frames brighter than 0.3 and white otherwise.
					float pensize = Math.Max(currentPix.Picture.Width, currentPix.Picture.Height) / 1000;
					Pen pen;

					if (currentPix.FrameColor.GetBrightness() > 0.3)
					{
						pen = new Pen(Color.Black, pensize);
					}
					else
					{
						pen = new Pen(Color.White, pensize);
					}

					gr.DrawRectangle(pen, offset.X - pensize, offset.Y - pensize, currentPix.Picture.Width + 2 * pensize, currentPix.Picture.Height + 2 * pensize);
				}
			}

			gr.DrawImage(currentPix.Picture, offset.X, offset.Y, currentPix.Picture.Width, currentPix.Picture.Height);


			if (currentPix.DateStamp != null)
			{
				// The date uses a font sized to 1/30 of the picture width and sits at the bottom
				// right inside the frame. A black shadow is drawn first, one pixel down and to the
				// right, and the text colour goes on top; x is clamped to 0 when the text is wider
				// than the image.
				float emSizeDate = currentPix.Picture.Width / 30f;
				Font fontDate = new Font(FontFamily.GenericSansSerif, emSizeDate);
				SizeF datesize = gr.MeasureString(currentPix.DateStamp, fontDate);
				int datex = (int)(image.Width - datesize.Width - frameSideSize - 2f);
				if (datex < 0) datex = 0;
				int datey = (int)(image.Height - datesize.Height - frameBottom - 2f);
				Point dateoffset = new Point(datex, datey);
				Point dateoffsetShadow = new Point(datex + 1, datey + 1);

				gr.DrawString(currentPix.DateStamp, fontDate, new SolidBrush(Color.Black), dateoffsetShadow);
				gr.DrawString(currentPix.DateStamp, fontDate, new SolidBrush(currentPix.TextColor), dateoffset);
			}

			if (!String.IsNullOrEmpty(currentPix.Caption))
			{
				float emSize = currentPix.Picture.Width / 30f;
				Font font = new Font(FontFamily.GenericSansSerif, emSize);
				SizeF size = gr.MeasureString(currentPix.Caption, font);
				// The caption is centred across the image, or starts at the frame's inner edge if
				// it is wider than the image. It is centred in the bottom band for Wide and
				// CaptionBottom and in the top band for CaptionTop; for other frames it is drawn
				// at y=0.
				int x = (int)(image.Width / 2f - size.Width / 2f);
				if (x < 0) x = frameSideSize;
				int y = 0;

				if (currentPix.Frame == FrameType.Wide || currentPix.Frame == FrameType.CaptionBottom)
				{
					y = (int)(image.Height - size.Height / 2f - frameBottom / 2);
				}
				else if (currentPix.Frame == FrameType.CaptionTop)
				{
					y = (int)(frameTop / 2 - size.Height / 2f);
				}
				Point textoffset = new Point(x, y);
				gr.DrawString(currentPix.Caption, font, new SolidBrush(currentPix.TextColor), textoffset);
			}

			gr.Dispose();

			return image;
		}


		void loadMorePixButton_Click(object sender, EventArgs e)
		{
			// Restarts the whole process rather than loading more files into this form.
			Application.Restart();
		}

		/// <summary>
		/// Keystrokes go straight into the current picture; the null check covers changes made
		/// while nothing is selected.
		/// </summary>
		void captionText_TextChanged(object sender, EventArgs e)
		{
			if (currentPix != null)
			{
				currentPix.Caption = captionText.Text;
			}
		}

		void fileNameText_TextChanged(object sender, EventArgs e)
		{
			if (currentPix != null)
			{
				currentPix.FileName = fileNameText.Text;
			}
		}

		/// <summary>
		/// The preview is redrawn only once the caption box validates, not on every keystroke.
		/// </summary>
		void captionText_Validated(object sender, EventArgs e)
		{
			if (currentPix != null)
			{
				mainImageBox.Image.Dispose();
				mainImageBox.Image = GenerateCurrentImage();
			}
		}
	}
}

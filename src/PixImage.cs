using System.IO;
using System.Drawing;
namespace PixIt
{
    /// <summary>
    /// Per-photo settings, seeded from a PixitConfig snapshot at construction; later changes to the
    /// config do not reach existing instances.
    /// </summary>
    public class PixImage
    {
        #region Variables & Properties

        private string _originalFileName;	//	The name of the original file
        private string _fileName;			//	The name of the output file
        private Color _textColor;              //  The text color
        private string _caption;			//	The file's caption
        private string _dateStamp;			//	The date to stamp the image 
        private Image _picture;             //  The image data to use
        private Color _frameColor;          //  The color to use for the image frame
        private FrameType _frame;           //  The type of frame to use
        private bool _isUserColor; // are we overriding the Pixit default text color

        public bool IsUserColor
        {
            get { return _isUserColor; }
            set { _isUserColor = value; }
        }


        public Color FrameColor
        {
            get { return _frameColor; }
            set { _frameColor = value; }
        }

        public FrameType Frame
        {
            get { return _frame; }
            set { _frame = value; }
        }

        public string OriginalFileName
        {
            get { return _originalFileName; }
            set { _originalFileName = value; }
        }
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        public string DateStamp
        {
            get { return _dateStamp; }
            set { _dateStamp = value; }
        }
        public Image Picture
        {
            get { return _picture; }
            set { _picture = value; }
        }

        #endregion

        /// <summary>
        /// Loads the picture immediately, so a missing or unreadable file throws here and no
        /// instance is created.
        /// </summary>
        public PixImage(string originalFileName, PixitConfig defaults)
        {
            _originalFileName = originalFileName;
            // A null or empty prefix leaves the output name equal to the original, so FilePath
            // then points at the original file itself.
            if (!string.IsNullOrEmpty(defaults.FilePrefix))
            {
                _fileName = defaults.FilePrefix + Path.GetFileName(_originalFileName);
            }
            else
            {
                _fileName = Path.GetFileName(_originalFileName);
            }

            _dateStamp = defaults.DateStamp;
            // Image.FromFile keeps the file locked until the image is disposed, so writing output
            // over the original needs UnloadImage first.
            _picture = Image.FromFile(_originalFileName);
            _frameColor = defaults.FrameColor;
            _frame = defaults.Frame;
        }

        /// <summary>
        /// Leaves _picture referring to a disposed image; call LoadImage before drawing with it
        /// again.
        /// </summary>
        public void UnloadImage()
        {
            _picture.Dispose();
        }

        /// <summary>
        /// Works on a copy of the file's image: libgdiplus aborts when a decoded JPEG is rotated
        /// after being drawn, and the copy leaves the file unlocked.
        /// </summary>
        public void LoadImage()
        {
            using (Image fileImage = Image.FromFile(_originalFileName))
            {
                _picture = new Bitmap(fileImage);
            }
        }

        /// <summary>
        /// The output always sits in the original's folder, e.g. "C:\Pics\a.jpg" with prefix "px_"
        /// gives "C:\Pics\px_a.jpg".
        /// </summary>
        public string FilePath
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(_originalFileName), _fileName);
            }
        }

    }
}

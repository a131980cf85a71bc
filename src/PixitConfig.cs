/*
 * Holds the settings shared by a run. PixImage's constructor copies the prefix, date stamp, frame
 * color and frame type into each image it creates; a null or empty prefix leaves the output name
 * equal to the input file name.
 */
using System.Drawing;
namespace PixIt
{
    public enum FrameType
    {
        None=0,
        Thin=1,
        CaptionBottom=2,
        CaptionTop=3,
        Wide=4
    }

    public class PixitConfig
    {
        /// <summary>
        /// Put in front of the original file's name to form the output name, so a prefix of "big_"
        /// turns "a.jpg" into "big_a.jpg".
        /// </summary>
        private string _filePrefix;
        private Color _frameColor;
        private FrameType _frame;
        private string _dateStamp;
        private string[] _fileNames;

        public string FilePrefix
        {
            get { return _filePrefix;  }
            set { _filePrefix = value; }
        }

        public FrameType Frame
        {
            get { return _frame; }
            set { _frame = value; }
        }

        public Color FrameColor
        {
            get { return _frameColor; }
            set { _frameColor = value; }
        }

        public string DateStamp
        {
            get { return _dateStamp; }
            set { _dateStamp = value; }
        }

        public string[] FileNames
        {
            get { return _fileNames; }
            set { _fileNames = value; }
        }
    }
}

/*
 * Holds one combo box entry as a text plus an image-list index. ToString returns the text, so a
 * list control showing the item displays that text.
 */
using System.Windows.Forms;

namespace MidaNo
{
    public class ComboBoxExItem
    {

        private string _text;
        private int _imageIndex;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }

        /// <summary>
        /// With no arguments the text is empty. When no index is given, the image index is -1.
        /// </summary>
        public ComboBoxExItem()
            : this("")
        { }
        public ComboBoxExItem(string text)
            : this(text, -1)
        { }
        public ComboBoxExItem(string text, int imageIndex)
        {
            _text = text;
            _imageIndex = imageIndex;
        }

        public override string ToString()
        {
            return _text;
        }


    }



}

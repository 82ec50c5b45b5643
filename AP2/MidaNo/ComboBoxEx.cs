/*
 * Draws a combo box whose entries can show an image from an assigned ImageList beside their text.
 * Each item is expected to be a ComboBoxExItem: an image index other than -1 draws the image at
 * the left edge with the text after it, and -1 draws text only. Any failure while drawing, such as
 * a non-ComboBoxExItem entry, falls back to plain text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MidaNo
{
    //.Net 1.1  doesnt have its own ComboBox with ImageBox

    public class ComboBoxEx : System.Windows.Forms.ComboBox

    {
        private ImageList imageList;

        public ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; }
        }

        public ComboBoxEx()
        {
            // Owner drawing is what makes the control call OnDrawItem for each entry; without it
            // the ImageList is never used.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs ea)
        {

            ea.DrawBackground();
            ea.DrawFocusRectangle();

            // The font and brush are made on every draw call and disposed after drawing.
            Font ff = new Font("Microsoft Sans Serif", 8.75f);
            SolidBrush brush = new SolidBrush(ea.ForeColor);
            ComboBoxExItem it;
            // Without an ImageList an item with an image index fails in the try block below and is
            // drawn as plain text.
            Size imageSize = imageList == null ? Size.Empty : imageList.ImageSize;
            Rectangle bounds = ea.Bounds;


            StringFormat format = new StringFormat(StringFormatFlags.NoClip);
            format.LineAlignment = StringAlignment.Near;
            format.Trimming = StringTrimming.None;


            try
            {
                // This cast throws for entries that are not ComboBoxExItem, and indexing with -1
                // throws as well; both cases land in the catch block.
                it = (ComboBoxExItem)Items[ea.Index];
                if (it.ImageIndex != -1)
                {
                    imageList.Draw(ea.Graphics, bounds.Left, bounds.Top, it.ImageIndex);
                    // The text starts past the image, so 16-pixel-wide images put it at Left + 16.
                    ea.Graphics.DrawString(it.Text, ff, brush, bounds.Left + imageSize.Width, bounds.Top, format);
                }
                else
                {
                    ea.Graphics.DrawString(it.Text, ea.Font, brush, bounds.Left, bounds.Top);
                }
            }
            catch
            {
                // An index of -1 means there is no item to draw, so the control's own Text is
                // shown.
                if (ea.Index != -1)
                {
                    ea.Graphics.DrawString(Items[ea.Index].ToString(), ea.Font, brush,
                                           bounds.Left, bounds.Top);
                }
                else
                {
                    ea.Graphics.DrawString(this.Text, ea.Font,
                                           brush, bounds.Left, bounds.Top);
                }
            }
            ff.Dispose();
            brush.Dispose();
            // The base call raises the DrawItem event for any subscribers.
            base.OnDrawItem(ea);
        }
    }
}

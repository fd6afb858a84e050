/*
 * Draws the list's rows itself: a GListBoxItem with an image index gets its image in a square at
 * the row's left and its text beside it, while any item whose cast or drawing throws is written as
 * plain text instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Interfaz {
    public class GListBox : ListBox {
        
        private ImageList _myImageList;
        public ImageList ImageList {
            get {
                return _myImageList;
            }
            set {
                _myImageList = value;
            }
        }
        public GListBox()
            : base() {
            // OwnerDrawFixed gives every row the same height and sends all painting through
            // OnDrawItem below.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }
        
        protected override void OnDrawItem(DrawItemEventArgs e) {
            e.DrawBackground();
            GListBoxItem item;
            Rectangle rect = e.Bounds;
            System.Drawing.Size size = _myImageList.ImageSize;
            SolidBrush pincel = new SolidBrush(e.ForeColor);
            try {
                    item = (GListBoxItem)this.Items[e.Index];
                    if (item.ImageIndex != -1) {
                        Rectangle imageLocation = new Rectangle(rect.Location, rect.Size);
                        Rectangle stringLocation = new Rectangle(rect.Location, rect.Size);
                        // Square image slot: in a 16-pixel-high row the image is 16x16 and the
                        // text starts 16 pixels to the right.
                        imageLocation.Width = imageLocation.Height;
                        stringLocation.X = stringLocation.X + imageLocation.Width;
                        e.Graphics.DrawImage(Diseño.imageList.Images[item.ImageIndex], imageLocation);
                        e.Graphics.DrawString(item.Text, e.Font, pincel, stringLocation);
                    }
            }
            catch {
                // An index of -1 means there is no item to draw, so the control's Text is drawn
                // instead.
                if (e.Index != -1)
                    e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, pincel, rect.Left, rect.Top);
                else
                    e.Graphics.DrawString(this.Text, e.Font, pincel, rect.Left, rect.Top);
            }
            pincel.Dispose();
            base.OnDrawItem(e);
        }
    }
}

/*
 * Clips the panel to its background image: pixels that differ from the transparency key form the
 * panel's region, and key-colored pixels are cut away. The region is rebuilt when the key or image
 * changes and on every paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velnovik.Netlicious.Misc {
	internal class TransparentPanel : Panel {
		private Color _TransparencyKey = Color.Empty;
		private Bitmap backgroundBitmap;
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (backgroundBitmap != null)
					backgroundBitmap.Dispose();
				backgroundBitmap = null;
				Events.Dispose();
			}
			base.Dispose(disposing);
		}
		
		[Category("Appearance")]
		public Color TransparencyKey {
			get { return _TransparencyKey; }
			set {
				_TransparencyKey = value;
				MakeTransparent();
			}
		}
		
		public override Image BackgroundImage {
			get { return base.BackgroundImage; }
			set {
				if (backgroundBitmap != null)
					backgroundBitmap.Dispose();
				if (value == null) {
					base.BackgroundImage = null;
					backgroundBitmap = null;
					// With no image, the region is cleared so the whole panel rectangle shows
					// again.
					Region = null;
				} else {
					backgroundBitmap = new Bitmap(value);
					base.BackgroundImage = value;
					MakeTransparent();
				}
			}
		}
		
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			MakeTransparent();
		}
		
		private void MakeTransparent() {
			// Nothing is clipped unless there is a bitmap and the key is not empty.
			if (backgroundBitmap == null ||!TransparencyKey.IsEmpty == false) {
				return;
			}

			int rows = backgroundBitmap.Height;
			int cols = backgroundBitmap.Width;
			
			int transparencyArgb = TransparencyKey.ToArgb();

			// Create path shaped like image
			GraphicsPath regionPath = new GraphicsPath();

			for (int y = 0; y < rows; y++) {
				for (int x = 0; x < cols; x++) {
					// Find start of non-transparent area
					if (backgroundBitmap.GetPixel(x, y).ToArgb() == transparencyArgb) {
						continue;
					}
					
					// Each run of non-key pixels in a row becomes one rectangle one pixel high. If
					// x 2 to 4 differ from the key, the rectangle is (2, y, 3, 1).
					int xStart = x;
					while (x < cols && backgroundBitmap.GetPixel(x, y).ToArgb() != transparencyArgb) {
						x++;	
					}

					regionPath.AddRectangle(new Rectangle(xStart, y, x - xStart, 1));
				}
			}
			
			// Set the form's region to that path
			Region = new Region(regionPath);
			regionPath.Dispose();
		}
	}
}

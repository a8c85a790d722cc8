/*
 * Renders an order's finish and send states as small round badges, either on a new 60x30 bitmap or
 * on a caller's Graphics. A blue 交 circle on the left appears for finish state 1 or 5, and an
 * orange-red 发 circle on the right for send state 2. Other values leave that spot blank.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DentalLibrary.print
{
	/// <summary>
	/// Summary description for OrderPrint.
	/// </summary>
	public class OrderPrint
	{
		public OrderPrint()
		{

		}

		/// <summary>
		/// The Graphics is disposed here; the returned bitmap belongs to the caller.
		/// </summary>
		public Bitmap getOrderStateBmp(int finishState, int sendState)
		{
			Bitmap bitmap = new Bitmap(60, 30);
			Graphics e = Graphics.FromImage(bitmap);
			e.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			e.Clear(Color.White);
			
			drawOrderState(finishState,sendState,e);
			e.Dispose();

			return bitmap;
		}

		public void drawOrderState(int finishState, int sendState,Graphics g)
		{
			int diameter = 10;

			Pen pen1 = new Pen(System.Drawing.Brushes.Black, 1);
			Font font = new Font("宋体",diameter,System.Drawing.FontStyle.Bold);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			//Draw FinishState
			if(finishState==1 || finishState==5)
			{
				g.FillEllipse(System.Drawing.Brushes.RoyalBlue,5,5,20,20);
			g.DrawString("交",font,System.Drawing.Brushes.Black,new RectangleF(5,5,20,20),format);
			}

			//Draw SendState
			if(sendState==2)
			{
				g.FillEllipse(System.Drawing.Brushes.OrangeRed,35,5,20,20);
			g.DrawString("发",font,System.Drawing.Brushes.Black,new RectangleF(35,5,20,20),format);
			}

			pen1.Dispose();
			font.Dispose();
			format.Dispose();
		}

	}
}

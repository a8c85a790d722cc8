/*
 * Draws a tooth chart: a cross splits the area into four cells, and each listed tooth's digit is
 * written in its cell, placed outward from the centre line. Input is a '/'-separated list. Each
 * entry's first digit picks a quadrant (1 to 4) or a jaw marker (5 upper, 6 lower), and for a
 * quadrant the second digit is the tooth number 1 to 8. The bitmap methods call the two drawing
 * overloads at zoom 1. The second overload also takes a lost-teeth list and marks those teeth in
 * red. All sizes scale with zoom.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DentalLibrary.print
{
	/// <summary>
	/// Summary description for ToothPosition.
	/// </summary>
	public class ToothPosition
	{
		public ToothPosition()
		{

		}

		/// <summary>
		/// Makes a 150x30 bitmap; the chart takes the left 120 pixels and any jaw label is drawn
		/// from x=120.
		/// </summary>
		public Bitmap getToothPositionBmp(String teethPositionStr)
		{
			Bitmap bitmap = new Bitmap(150,30);
			Graphics g = Graphics.FromImage(bitmap);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			g.Clear(Color.White);

			drawToothPosition(teethPositionStr,0,0,1,g);
			g.Dispose();

			return bitmap;
		}

		/// <summary>
		/// Makes a 180x30 bitmap for the lost-teeth chart, whose cross spans 150 pixels at zoom 1,
		/// with jaw labels starting at x=150.
		/// </summary>
		public Bitmap getToothPositionBmp(String teethPositionStr,String lostTeethPositionStr)
		{
			Bitmap bitmap = new Bitmap(180,30);
			Graphics g = Graphics.FromImage(bitmap);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			g.Clear(Color.White);

			drawToothPosition(teethPositionStr,lostTeethPositionStr,0,0,1,g);
			g.Dispose();

			return bitmap;
		}


		//方法不是很通用，仅供一次性使用
		public void drawToothPosition(String teethPositionStr,int X,int Y,int zoom ,Graphics g)
		{
			int width = 120 * zoom;
			int height = 30 * zoom;

			int padHeight = 0;


			int FontSize = 8*zoom;

			// Each quadrant has eight slots holding a tooth digit or a "-" placeholder. The dashes
			// are removed before drawing, so empty slots take no space and the digits close up.
			String[] QRtopTeethPosition={"-","-","-","-","-","-","-","-"};
			String[] QLtopTeethPosition={"-","-","-","-","-","-","-","-"};
			String[] QRbottomTeethPosition={"-","-","-","-","-","-","-","-"};
			String[] QLbottomTeethPosition={"-","-","-","-","-","-","-","-"};
			
			
			String topPositionName="";
			string bottomPositionName="";

			Pen blackPen = new Pen( Color.Black, 1);

			Font Font1 = new Font("宋体",FontSize,FontStyle.Regular);

			StringFormat drawFormatLT = new StringFormat();
			StringFormat drawFormatRT = new StringFormat();

			drawFormatLT.Alignment = StringAlignment.Center;
			drawFormatLT.LineAlignment = StringAlignment.Center;
			

			drawFormatRT.Alignment = StringAlignment.Center;
			drawFormatRT.LineAlignment = StringAlignment.Center;
			

			String[] toothPositArr= {};

			// An empty string leaves the list empty, so only the cross is drawn. Each quadrant
			// entry needs a digit 1 to 8 as its second character, or the parse or the slot index
			// throws.
			if(teethPositionStr!="")
			{
				toothPositArr = teethPositionStr.Split('/');
			}
			

			//根数左上 右上 左下 右下划线
			padHeight = height/10;

			for(int i=0;i<toothPositArr.Length;i++)
			{
				switch(toothPositArr[i].Substring(0,1))
				{
					case "1":		//左上
						// Quadrant 1 is stored mirrored: tooth n goes to slot 8-n, so tooth 1
						// lands in the last slot, next to the vertical line. Example: "11/13/21"
						// draws "31" in the upper-left cell and "1" in the upper-right.
						QRtopTeethPosition[QRtopTeethPosition.Length-int.Parse(toothPositArr[i].Substring(1,1))]=toothPositArr[i].Substring(1,1);

						break;
					case "2":		//右上
						
						QLtopTeethPosition[int.Parse(toothPositArr[i].Substring(1,1))-1]=toothPositArr[i].Substring(1,1);
						break;
					case "3":		//左下
						
						// Quadrant 3 fills slots in tooth order, like quadrant 2, and is drawn in
						// the lower-right cell; quadrant 4 is mirrored like quadrant 1 and drawn
						// in the lower-left.
						QRbottomTeethPosition[int.Parse(toothPositArr[i].Substring(1,1))-1]=toothPositArr[i].Substring(1,1);
						break;
					case "4":		//右下
						
						QLbottomTeethPosition[QRbottomTeethPosition.Length-int.Parse(toothPositArr[i].Substring(1,1))]=toothPositArr[i].Substring(1,1); 
						break;
					case "5":
						topPositionName="上颌";
						break;

					case "6":
						bottomPositionName="下颌";
						break;

					default:
						break;
				}

			}

			
			// padHeight is a tenth of the height (3 at zoom 1) and keeps both lines of the cross
			// away from the edges.
			g.DrawLine(blackPen,X+padHeight,Y+height/2,X+width-padHeight,Y+height/2);//中间横线
			g.DrawLine(blackPen,X+width/2,Y+padHeight,X+width/2,Y+height-padHeight);//中间竖线

			// Each quadrant string is centred in its half-width, half-height cell; these calls,
			// not the array names, decide which array goes to which cell.
			g.DrawString(string.Join("",QRtopTeethPosition).Replace("-",""),Font1,Brushes.Black,new RectangleF(X,Y,width/2,height/2),drawFormatLT);
			g.DrawString(string.Join("",QLtopTeethPosition).Replace("-",""),Font1,Brushes.Black,new RectangleF(X+width/2,Y,width/2,height/2),drawFormatRT);

			g.DrawString(string.Join("",QRbottomTeethPosition).Replace("-",""),Font1,Brushes.Black,new RectangleF(X+width/2,Y+height/2,width/2,height/2),drawFormatRT);
			g.DrawString(string.Join("",QLbottomTeethPosition).Replace("-",""),Font1,Brushes.Black,new RectangleF(X,Y+height/2,width/2,height/2),drawFormatLT);

			if(topPositionName!="")
			{
				// Jaw labels sit outside the chart on its right, in a cell four font sizes wide.
				g.DrawString(topPositionName,Font1,Brushes.Black,new RectangleF(X+width,Y,FontSize*4,height/2),drawFormatRT);
			}
			if(bottomPositionName!="")
			{
				g.DrawString(bottomPositionName,Font1,Brushes.Black,new RectangleF(X+width,Y+height/2,FontSize*4,height/2),drawFormatRT);
			}

			blackPen.Dispose();
			Font1.Dispose();
			drawFormatLT.Dispose();
			drawFormatRT.Dispose();
		}

		/// <summary>
		/// Each entry is widened to three characters: quadrant, tooth number and a lost flag. Teeth
		/// are then drawn one digit per fixed cell, walking outward from the centre line, so an
		/// empty slot keeps its place instead of closing up.
		/// </summary>
		public void drawToothPosition(String teethPositionStr,String lostTeethPositionStr,int X,int Y,int zoom ,Graphics g)
		{
			int width = 150 * zoom;
			int height = 30 * zoom;
			
			int padHeight = 0;

			int FontSize = 10*zoom;

			int FontSize1 = 8*zoom;

			String[] QRtopTeethPosition={" "," "," "," "," "," "," "," "};
			String[] QLtopTeethPosition={" "," "," "," "," "," "," "," "};
			String[] QRbottomTeethPosition={" "," "," "," "," "," "," "," "};
			String[] QLbottomTeethPosition={" "," "," "," "," "," "," "," "};
					
			String[] toothPositArr;
			String[] lostToothPositArr;
			
			String topPositionName="";
			String bottomPositionName="";

			// Whitespace-only input counts as empty for both lists.
			if(teethPositionStr.Trim()!="")
			{
				toothPositArr = teethPositionStr.Split('/');
			}
			else
			{
				toothPositArr = new String[0];
			}

			if(lostTeethPositionStr.Trim()!="")
			{
				lostToothPositArr = lostTeethPositionStr.Split('/');
			}
			else
			{
				lostToothPositArr = new String[0];
			}


			
			//Add Lost tooth string "1" to the teeth
			bool topjaw=true;
			// A tooth is lost only when it exactly matches a string in the lost list, so " 12"
			// does not match "12". Example: teeth "11/12" with lost "12" become "110/121".
			for(int i=0;i<=toothPositArr.Length-1;i++)
			{
				bool LostFlag = false;
				for(int s=0;s<=lostToothPositArr.Length-1;s++)
				{
					if(lostToothPositArr[s]==toothPositArr[i])
					{
						LostFlag = true;
					}
				}
				if(LostFlag)
				{
					toothPositArr[i] = toothPositArr[i] + "1";
				}
				else
				{
					toothPositArr[i] = toothPositArr[i] + "0";
				}
				// topjaw stays true only when no entry starts with a digit below 5, that is, when
				// the list is empty or holds only jaw markers. An entry whose first character is
				// not a digit makes int.Parse throw.
				if(int.Parse(toothPositArr[i].Substring(0,1))<5)
				{
					topjaw=false;
				}
			}
			teethPositionStr = string.Join("/",toothPositArr);

			// With only jaw markers, the missing teeth are added as entries flagged "1" so they
			// still get drawn. Example: "16/25" becomes "161/251/" before the marked list; with no
			// marked list the trailing "/" is trimmed.
			if(topjaw)
			{
				if(lostTeethPositionStr!="")
				{
					String newLostTeethPositionStr = lostTeethPositionStr+"/";
					newLostTeethPositionStr=newLostTeethPositionStr.Replace("/","1/");
					teethPositionStr = (newLostTeethPositionStr+teethPositionStr).TrimEnd('/');
				}
			}
			



			Pen blackPen = new Pen( Color.Black, 1);

			Font Font1 = new Font("宋体",FontSize,FontStyle.Regular);

			StringFormat drawFormatLT = new StringFormat();
			StringFormat drawFormatRT = new StringFormat();
			StringFormat drawFormatPad = new StringFormat();

			drawFormatLT.Alignment = StringAlignment.Near;
			drawFormatLT.LineAlignment = StringAlignment.Center;
			

			drawFormatRT.Alignment = StringAlignment.Far;
			drawFormatRT.LineAlignment = StringAlignment.Far;

			drawFormatPad.Alignment = StringAlignment.Center;
			drawFormatPad.LineAlignment = StringAlignment.Center;

			//根数左上 右上 左下 右下划线
			padHeight = height/10;

			// The string is split again because the jaw-marker branch may have put lost entries in
			// front of the joined list.
			if(teethPositionStr.Trim()!="")
			{
				toothPositArr = teethPositionStr.Split('/');
			}
			else
			{
				toothPositArr = new String[0];
			}

			for(int i=0;i<toothPositArr.Length;i++)
			{
				switch(toothPositArr[i].Substring(0,1))
				{
					case "1":		//左上
						// Slots keep the whole three-character entry, so the drawing loop can read
						// the lost flag at index 2 before cutting the slot down to its tooth
						// digit.
						QRtopTeethPosition[QRtopTeethPosition.Length-int.Parse(toothPositArr[i].Substring(1,1))]=toothPositArr[i];

						break;
					case "2":		//右上
						
						QLtopTeethPosition[int.Parse(toothPositArr[i].Substring(1,1))-1]=toothPositArr[i];
		
						break;
					case "3":		//左下

						QRbottomTeethPosition[int.Parse(toothPositArr[i].Substring(1,1))-1]=toothPositArr[i];
				

						break;
					case "4":		//右下
						
						QLbottomTeethPosition[QRbottomTeethPosition.Length-int.Parse(toothPositArr[i].Substring(1,1))]=toothPositArr[i]; 

						break;
					case "5":
						topPositionName="上颌";
						break;

					case "6":
						bottomPositionName="下颌";
						break;

					default:
						break;
				}

			}
		
		
			g.DrawLine(blackPen,X+padHeight,Y+height/2,X+width-padHeight,Y+height/2);//中间横线
			g.DrawLine(blackPen,X+width/2,Y+padHeight,X+width/2,Y+height-padHeight);//中间竖线

			// space is the gap from the centre line to the current cell's inner edge. It starts at
			// 2 and grows by one cell width (8 at zoom 1) each step, so at zoom 1 tooth 1 sits
			// 2..10 pixels from the line and tooth 8 sits 58..66 pixels away.
			int space = 2;
			Brush Mergecolor=Brushes.Black;

			for(int i = 0;i<=7;i++)
			{
				//右上
				if(QRtopTeethPosition[Math.Abs(i-7)].Trim()!="")
				{
					// A lost tooth switches the brush to red for this digit and draws a red line
					// one cell wide at Y+height/4-2 (y=5 at zoom 1); the lower quadrants use
					// Y+3*height/4-2 (y=20).
					if(QRtopTeethPosition[Math.Abs(i-7)].Substring(2,1)=="1")
					{
						Mergecolor = Brushes.Red;
						g.DrawLine(Pens.Red,X+width/2-space-FontSize1,Y+height/4-2,X+width/2-space,Y+height/4-2);
					}
					// The slot is cut to its tooth digit. Blank slots stay a single space and
					// still take their cell.
					QRtopTeethPosition[Math.Abs(i-7)]=QRtopTeethPosition[Math.Abs(i-7)].Substring(1,1);
				}
				g.DrawString(QRtopTeethPosition[Math.Abs(i-7)],Font1,Mergecolor,
					new RectangleF(X+width/2-space-FontSize1,Y,FontSize1,height/2),drawFormatPad);
				
				// The brush is reset after each quadrant so red does not carry over to the next
				// digit.
				Mergecolor= Brushes.Black;

				//左上
				if(QLtopTeethPosition[i].Trim()!="")
				{
					if(QLtopTeethPosition[i].Substring(2,1)=="1")
					{
						Mergecolor = Brushes.Red;
						g.DrawLine(Pens.Red,X+width/2+space,Y+height/4-2,X+width/2+space+FontSize1,Y+height/4-2);
					}

					QLtopTeethPosition[i]=QLtopTeethPosition[i].Substring(1,1);
				}		
				g.DrawString(QLtopTeethPosition[i],Font1,Mergecolor,
					new RectangleF(X+width/2+space,Y,FontSize1,height/2),drawFormatPad);
				
				Mergecolor= Brushes.Black;

				

				//左下
				if(QRbottomTeethPosition[i].Trim()!="")
				{
					if(QRbottomTeethPosition[i].Substring(2,1)=="1")
					{
						Mergecolor = Brushes.Red;
						g.DrawLine(Pens.Red,X+width/2+space,Y+3*height/4-2,X+width/2+space+FontSize1,Y+3*height/4-2);
					}
					QRbottomTeethPosition[i]=QRbottomTeethPosition[i].Substring(1,1);
				}
				g.DrawString(QRbottomTeethPosition[i] ,Font1,Mergecolor,
					new RectangleF(X+width/2+space,Y+height/2,FontSize1,height/2),drawFormatPad);

				Mergecolor=Brushes.Black;
				
				//右下
				if(QLbottomTeethPosition[Math.Abs(i-7)].Trim()!="")
				{
					if(QLbottomTeethPosition[Math.Abs(i-7)].Substring(2,1)=="1")
					{
						Mergecolor = Brushes.Red;
						g.DrawLine(Pens.Red,X+width/2-space-FontSize1,Y+3*height/4-2,X+width/2-space,Y+3*height/4-2);
					}
					QLbottomTeethPosition[Math.Abs(i-7)]=QLbottomTeethPosition[Math.Abs(i-7)].Substring(1,1); 
				}
				g.DrawString(QLbottomTeethPosition[Math.Abs(i-7)] ,Font1,Mergecolor,
					new RectangleF(X+width/2-space-FontSize1,Y+height/2,FontSize1,height/2),drawFormatPad);

				Mergecolor=Brushes.Black;

				space = space + FontSize1;//牙齿间距
		
			}

			if(topPositionName!="")
			{
				// Here jaw labels are left-aligned, starting at the chart's right edge,
				// x=150*zoom.
				g.DrawString(topPositionName,Font1,Brushes.Black,new RectangleF(X+width,Y,FontSize*4,height/2),drawFormatLT);
			}
			if(bottomPositionName!="")
			{
				g.DrawString(bottomPositionName,Font1,Brushes.Black,new RectangleF(X+width,Y+height/2,FontSize*4,height/2),drawFormatLT);
			}

			blackPen.Dispose();
			Font1.Dispose();
			drawFormatLT.Dispose();
			drawFormatRT.Dispose();
			drawFormatPad.Dispose();
		}
	}
}

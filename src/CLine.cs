/*
 * Draws a two-point line element with a filled band around it, a dotted auxiliary line and an
 * optional caption, and tracks hover and left-button selection against a hit region. The
 * constructors build the outline path, the band polygon, the region that joins them and the
 * centroid used to place the caption. Move shifts the vertices and rebuilds those same objects the
 * same way. MouseEventHandler only changes the hover and select flags and asks the target control
 * to repaint, and Draw reads those flags to pick the outline colour. The finalizer disposes the
 * font, the region and both paths.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LiAr
{
	public class CLine : CElement
	{
		//Polygon size
		private const float FORE_SIZE = 3;
        /// <summary>
        /// Half-width of the band around the segment, in pixels.
        /// </summary>
        private const int BACK_SIZE = 4;
		//Drawing properties
        private GraphicsPath fore_graphics_path;
        /// <summary>
        /// Closed five-point polygon reaching BACK_SIZE to each side of the segment. It is filled
        /// with backcolor and makes up most of the hit region.
        /// </summary>
        private GraphicsPath back_graphics_path;
		private Color backcolor;
        private Color forecolor;
		/// <summary>
		/// Union of the band and the outline path. MouseEventHandler tests the pointer against it,
		/// and Move empties and refills it.
		/// </summary>
		private Region region;
		//Menu properties
		private Point init_position;
		/// <summary>
		/// Integer mean of the vertices, refreshed by Centroid(). Draw puts the caption's top-left
		/// corner at this point.
		/// </summary>
		private Point centroid;
        /// <summary>
        /// End points of the dotted line drawn with the element, taken from vx_line. Move does not
        /// shift them.
        /// </summary>
        private Point[] elev_line;
		//Text properties
		private Font text_font;
		/// <summary>
		/// Caption text. An empty string turns caption drawing off, and text_font is null in that
		/// case.
		/// </summary>
		private string text;
		//State properties
		private bool mouse_hover;
		private bool mouse_select;
		/// <summary>
		/// When true, Draw dashes the outline and skips the caption. The constructors start it at
		/// false.
		/// </summary>
		private bool skeleton;
        //Default properties
        private readonly Color DEFAULT_BACK_COLOR= Color.DarkGray;
        private readonly Color DEFAULT_FORE_COLOR = Color.DarkBlue;
        private readonly Color DEFAULT_LINE_COLOR = Color.FromArgb(10, 10, 10);
        private readonly Color SELECTED_FORE_COLOR = Color.Red;
        private readonly Color MOUSEHOVER_FORE_COLOR = Color.Red;
	
		/// <summary>
		/// Builds the geometry only when vx has exactly two points; with any other count every
		/// field keeps its default value. Any exception thrown while building is caught and shown
		/// in a message box, so the object is still created. vx_line must hold at least two points.
		/// </summary>
		public  CLine (Control tg, Point[] vx, Point[] vx_line) : base(tg, vx, null)
		{
			if (vx.Length == 2)
			{
				try
				{
					//Graphics
					fore_graphics_path = new GraphicsPath();
                    back_graphics_path = new GraphicsPath();
                    fore_graphics_path.AddLines(vertexes);
                    Point[] vx_back = new Point[5];
                    // Every segment that is not exactly vertical, slanted ones included, gets a
                    // vertical offset. For (10,20)-(50,20) the band is
                    // (10,16),(50,16),(50,24),(10,24), then back to (10,16).
                    if(vertexes[0].X != vertexes[1].X)
                    {
                        vx_back[0].X = vertexes[0].X;
                        vx_back[0].Y = vertexes[0].Y - BACK_SIZE;

                        vx_back[1].X = vertexes[1].X;
                        vx_back[1].Y = vertexes[1].Y - BACK_SIZE;

                        vx_back[2].X = vertexes[1].X;
                        vx_back[2].Y = vertexes[1].Y + BACK_SIZE;

                        vx_back[3].X = vertexes[0].X;
                        vx_back[3].Y = vertexes[0].Y + BACK_SIZE;

                        // The fifth point repeats the first so the polygon ends where it started.
                        vx_back[4].X = vx_back[0].X;
                        vx_back[4].Y = vx_back[0].Y;

                        back_graphics_path.AddPolygon(vx_back);
                    }
                    else
                    {
                        // A vertical segment gets a horizontal offset instead, so the band keeps
                        // its width: (10,20)-(10,60) gives (6,20),(6,60),(14,60),(14,20).
                        vx_back[0].X = vertexes[0].X - BACK_SIZE;
                        vx_back[0].Y = vertexes[0].Y;

                        vx_back[1].X = vertexes[1].X - BACK_SIZE;
                        vx_back[1].Y = vertexes[1].Y;

                        vx_back[2].X = vertexes[1].X + BACK_SIZE;
                        vx_back[2].Y = vertexes[1].Y;

                        vx_back[3].X = vertexes[0].X + BACK_SIZE;
                        vx_back[3].Y = vertexes[0].Y;

                        vx_back[4].X = vx_back[0].X;
                        vx_back[4].Y = vx_back[0].Y;

                        back_graphics_path.AddPolygon(vx_back);
                    }
                    elev_line = new Point[2];
                    elev_line[0] = vx_line[0];
                    elev_line[1] = vx_line[1];
                    // The region starts as the band and then takes in the outline, so a hit
                    // anywhere across the band counts.
                    region = new Region(back_graphics_path);
                    region.Union(fore_graphics_path);

					//Colors
					backcolor = this.DEFAULT_BACK_COLOR;
                    forecolor = DEFAULT_FORE_COLOR;

					//Menu
					init_position.X = 0;
					init_position.Y = 0;

					//State
					skeleton = false;
					
					//Centroid
					Centroid();
					
					//Text
					text = string.Empty;
					text_font = null;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, ex.Source);
				}
			}
		}

        /// <summary>
        /// Builds the same geometry as the other constructor. The caption font is a new Font made
        /// from the target control's family, size and style, and this element disposes it.
        /// </summary>
        public CLine(Control tg, Point[] vx, Point[] vx_line, string caption) : base(tg, vx, null)
		{
			if (vx.Length == 2)
			{
				try
				{
					//Graphics
                    fore_graphics_path = new GraphicsPath();
                    back_graphics_path = new GraphicsPath();
                    fore_graphics_path.AddLines(vertexes);
                    Point[] vx_back = new Point[5];
                    if (vertexes[0].X != vertexes[1].X)
                    {
                        vx_back[0].X = vertexes[0].X;
                        vx_back[0].Y = vertexes[0].Y - BACK_SIZE;

                        vx_back[1].X = vertexes[1].X;
                        vx_back[1].Y = vertexes[1].Y - BACK_SIZE;

                        vx_back[2].X = vertexes[1].X;
                        vx_back[2].Y = vertexes[1].Y + BACK_SIZE;

                        vx_back[3].X = vertexes[0].X;
                        vx_back[3].Y = vertexes[0].Y + BACK_SIZE;

                        vx_back[4].X = vx_back[0].X;
                        vx_back[4].Y = vx_back[0].Y;

                        back_graphics_path.AddPolygon(vx_back);
                    }
                    else
                    {
                        vx_back[0].X = vertexes[0].X - BACK_SIZE;
                        vx_back[0].Y = vertexes[0].Y;

                        vx_back[1].X = vertexes[1].X - BACK_SIZE;
                        vx_back[1].Y = vertexes[1].Y;

                        vx_back[2].X = vertexes[1].X + BACK_SIZE;
                        vx_back[2].Y = vertexes[1].Y;

                        vx_back[3].X = vertexes[0].X + BACK_SIZE;
                        vx_back[3].Y = vertexes[0].Y;

                        vx_back[4].X = vx_back[0].X;
                        vx_back[4].Y = vx_back[0].Y;

                        back_graphics_path.AddPolygon(vx_back);
                    }
                    elev_line = new Point[2];
                    elev_line[0] = vx_line[0];
                    elev_line[1] = vx_line[1];
                    region = new Region(back_graphics_path);
                    region.Union(fore_graphics_path);

					//Colors
					backcolor = DEFAULT_BACK_COLOR;
                    forecolor = DEFAULT_FORE_COLOR;

					//Menu
					init_position.X = 0;
					init_position.Y = 0;

					//State
					skeleton = false;
					
					//Centroid
					Centroid();
					
					//Text
					this.text = caption;
					this.text_font = new Font(target.Font.FontFamily,target.Font.Size,target.Font.Style);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, ex.Source);
				}
			}
		}

		/// <summary>
		/// Releases the GDI+ objects this element owns. Each one is null-checked because a skipped
		/// or failed construction leaves it unset.
		/// </summary>
		~CLine()
		{
			if (this.text_font != null) this.text_font.Dispose();
			if (region != null) region.Dispose();
            if (back_graphics_path != null) back_graphics_path.Dispose();
            if (fore_graphics_path != null) fore_graphics_path.Dispose();
		}

        public Color BackgroundColor
        {
            set { this.backcolor = value; }
            get { return this.backcolor; }
        }

        public Color ForegroundColor
        {
            set { this.forecolor = value; }
            get { return this.forecolor; }
        }

		public Region Region
		{
			get
			{
				return region;
			}
		}

        /// <summary>
        /// Gives callers the band's half-width.
        /// </summary>
        public int BackSize
        {
            get
            {
                return BACK_SIZE;
            }
        }

        /// <summary>
        /// Hover and selection both draw the outline in SELECTED_FORE_COLOR; otherwise forecolor is
        /// used. Pens and brushes are created on each call and disposed before the method returns.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g)
        {
            Pen pen_temp, pen_line_temp;
            Brush brush;
            Color color= Color.Empty;

            if (mouse_select) color = SELECTED_FORE_COLOR;
            else if (mouse_hover) color = SELECTED_FORE_COLOR;
            else color = forecolor;
            pen_temp = new Pen(color, FORE_SIZE);
            pen_line_temp = new Pen(DEFAULT_LINE_COLOR, 1.5f);
            pen_line_temp.DashStyle =  DashStyle.Dot;

            if (skeleton)
			{
				//Skeleton
                pen_temp.Width = FORE_SIZE;;
                pen_temp.DashStyle = DashStyle.Dash;
			}
			else
			{
				//Normal mode
				if (text != string.Empty)
				{
                    brush = new SolidBrush(color);
					// The caption uses the outline colour. It is drawn before the band is filled,
					// so the band paints over any part of the text it overlaps.
					g.DrawString(text, text_font, brush, centroid);
                    brush.Dispose();
				}
			}
            // The auxiliary line is drawn first, then the band fill, then the outline. The outline
            // therefore stays on top of the band, and the band hides the dotted line where they
            // cross.
            g.DrawLine(pen_line_temp, elev_line[0], elev_line[1]);
            brush = new SolidBrush(backcolor);
            g.FillPath(brush, back_graphics_path);
            g.DrawPath(pen_temp, fore_graphics_path);
            brush.Dispose();
            pen_temp.Dispose();
            pen_line_temp.Dispose();
		}

		/// <summary>
		/// Averages the vertices with integer division, which truncates: (10,20) and (51,21) give
		/// (30,20). The result is stored in centroid and also returned.
		/// </summary>
		public Point Centroid()
		{
			centroid.X = 0;
			centroid.Y = 0;
			
			for (int i=0; i<vertexes.Length; i++)
			{
				centroid.X += vertexes[i].X;
				centroid.Y += vertexes[i].Y;
			}
			
			centroid.X /= vertexes.Length;
			centroid.Y /= vertexes.Length;
			
			return centroid;
		}
		
		//Local
		public override bool MouseEventHandler(System.Drawing.Graphics g, System.Windows.Forms.MouseEventArgs e, ref Point delta)
		{
			// Any event without the left button clears the selection and the recorded press
			// position.
			if (e.Button != MouseButtons.Left)
			{
				mouse_select = false;
				init_position.X = 0;
				init_position.Y = 0;
			}
			// A left press inside the region selects the element and records the press point.
			// Hover is set only while the element is not selected, and the control is invalidated
			// only when hover changes. Every path returns false and leaves delta unwritten.
			if (region.IsVisible(new Point(e.X, e.Y)))
			{
				if (e.Button == MouseButtons.Left && !mouse_select)
				{
					mouse_select = true;
					init_position.X = e.X;
					init_position.Y = e.Y;
				}
				if(!mouse_hover && !mouse_select)
				{
					mouse_hover = true;
					target.Invalidate();
					return false;
				}
			}
			else
			{
				// Leaving the region clears hover only when the element is not selected.
				if(!mouse_select && mouse_hover)
				{
					mouse_hover = false;
					target.Invalidate();
                    return false;
				}
			}

            return false;
		}
		
		//Public
		public override void Move(System.Drawing.Graphics g, Point delta)
		{
			//Interims coords set
			int i;
			// Shifts each vertex by delta, then rebuilds the outline, the band and the region
			// exactly as the constructors do.
			for (i=0; i<vertexes.Length; i++)
			{
				vertexes[i].X += delta.X;
				vertexes[i].Y += delta.Y;
			}
            fore_graphics_path.Reset();
            fore_graphics_path.AddLines(vertexes);
            back_graphics_path.Reset();
            Point[] vx_back = new Point[5];
            if (vertexes[0].X != vertexes[1].X)
            {
                vx_back[0].X = vertexes[0].X;
                vx_back[0].Y = vertexes[0].Y - BACK_SIZE;

                vx_back[1].X = vertexes[1].X;
                vx_back[1].Y = vertexes[1].Y - BACK_SIZE;

                vx_back[2].X = vertexes[1].X;
                vx_back[2].Y = vertexes[1].Y + BACK_SIZE;

                vx_back[3].X = vertexes[0].X;
                vx_back[3].Y = vertexes[0].Y + BACK_SIZE;

                vx_back[4].X = vx_back[0].X;
                vx_back[4].Y = vx_back[0].Y;

                back_graphics_path.AddPolygon(vx_back);
            }
            else
            {
                vx_back[0].X = vertexes[0].X - BACK_SIZE;
                vx_back[0].Y = vertexes[0].Y;

                vx_back[1].X = vertexes[1].X - BACK_SIZE;
                vx_back[1].Y = vertexes[1].Y;

                vx_back[2].X = vertexes[1].X + BACK_SIZE;
                vx_back[2].Y = vertexes[1].Y;

                vx_back[3].X = vertexes[0].X + BACK_SIZE;
                vx_back[3].Y = vertexes[0].Y;

                vx_back[4].X = vx_back[0].X;
                vx_back[4].Y = vx_back[0].Y;

                back_graphics_path.AddPolygon(vx_back);
            }
            // The same Region object is emptied and refilled, not replaced, so anyone holding it
            // through the Region property sees the new shape.
            region.MakeEmpty();
            region.Union(fore_graphics_path);
            region.Union(back_graphics_path);
			
			//Recalculate centroid
			Centroid();
			
			target.Invalidate();
		}
	}
}

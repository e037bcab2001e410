/*
 * Defines a rectangular area drawn as a filled polygon with a thick dotted or dashed border and an
 * optional caption. Both constructors copy four corners into a five-point array whose last point
 * repeats the first. From that array they build an area path as a polygon and a border path as
 * connected lines, and combine both into a hit-test region. MouseEventHandler tracks hover and
 * left-button selection to recolour the caption and repaint the target; it does not move the
 * rectangle and returns false. Move shifts the corners by a given offset and rebuilds both paths,
 * the region and the centroid the same way the constructors do.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LiAr
{
	public class CRectArea:CElement
	{
        // Constantes
        const float BORDER_SIZE = 3.0f;
        // Graphic Path
		GraphicsPath area_graphics_path;
        /// <summary>
        /// Open line figure through all four corners and back to the first, stroked with the border
        /// pen.
        /// </summary>
        GraphicsPath border_graphics_path;
        // Graphic Options
		Color areacolor;
        Color bordercolor;
        /// <summary>
        /// Union of the area and border paths; hover and selection tests check the pointer against
        /// it.
        /// </summary>
        Region region;
		Point init_position;
		/// <summary>
		/// Integer mean of the four corners, where the caption's top-left corner is placed.
		/// </summary>
		Point centroid;
        Font text_font;
        string text;
		/// <summary>
		/// Hover and selection only affect the caption colour in Draw.
		/// </summary>
		Boolean mouse_hover;
        Boolean mouse_select;
        /// <summary>
        /// When true, the border is dashed and the caption is left out, while the fill is still
        /// painted.
        /// </summary>
        Boolean skeleton;

        /// <summary>
        /// Starting colours set by both constructors; selection and hover draw the caption in red.
        /// </summary>
        readonly Color DEFAULT_AREA_COLOR = Color.DarkGray;
        readonly Color DEFAULT_BORDER_COLOR = Color.DarkBlue;
        readonly Color SELECTED_AREA_COLOR = Color.Red;
        readonly Color MOUSEHOVER_AREA_COLOR = Color.Red;

        //---------------------------------------------------------------------
        // Construtor

        /// <summary>
        /// vertices 4 (position)
        /// </summary>
        public CRectArea( Control tg, Point[] vx ):base( tg, vx, null )
        {
            // Only a four-point array builds the shape; any other length leaves the paths, region
            // and font null.
            if (vx.Length == 4)
            {
                try
                {
                    area_graphics_path = new GraphicsPath();
                    border_graphics_path = new GraphicsPath();

                    // The four corners plus a repeat of the first, so AddLines also draws the
                    // closing side.
                    Point[] vx1 = new Point[5];

                    vx1[0].X = vertexes[0].X;
                    vx1[0].Y = vertexes[0].Y;
                    vx1[1].X = vertexes[1].X;
                    vx1[1].Y = vertexes[1].Y;
                    vx1[2].X = vertexes[2].X;
                    vx1[2].Y = vertexes[2].Y;
                    vx1[3].X = vertexes[3].X;
                    vx1[3].Y = vertexes[3].Y;
                    vx1[4].X = vx1[0].X;
                    vx1[4].Y = vx1[0].Y;

                    area_graphics_path.AddPolygon(vx1);

                    border_graphics_path.AddLines(vx1);

                    region = new Region(area_graphics_path);
                    // The region combines the filled area and the outline path so both count as
                    // inside for hit tests.
                    region.Union(border_graphics_path);

                    areacolor = DEFAULT_AREA_COLOR;
                    bordercolor = DEFAULT_BORDER_COLOR;
                    init_position.X = 0;
                    init_position.Y = 0;
                    skeleton = false;
                    Centroid();
                    text = string.Empty;
                    text_font = null;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, ex.Source);
                }
            }
        }	// Constructor

        /// <summary>
        /// Builds the rectangle from two opposite corners with a caption; any length other than two
        /// leaves the paths, region and font null.
        /// </summary>
        public CRectArea( Control tg, Point[] vx, Point[] vx_line, string caption )
            : base( tg, vx, null )
        {
            // The two points are opposite corners; the other two complete the rectangle, so that
            // the code below and Move read four vertexes.
            if (vx.Length == 2)
            {
                // Corners in order around the rectangle: (10,20) and (50,60) become
                // (10,20),(50,20),(50,60),(10,60), so each pair of neighbours shares a side.
                vertexes = new Point[] { vx[0], new Point(vx[1].X, vx[0].Y), vx[1], new Point(vx[0].X, vx[1].Y) };
                try
                {
                    area_graphics_path = new GraphicsPath();
                    border_graphics_path = new GraphicsPath();

                    Point[] vx1 = new Point[5];

                    vx1[0].X = vertexes[0].X;
                    vx1[0].Y = vertexes[0].Y;
                    vx1[1].X = vertexes[1].X;
                    vx1[1].Y = vertexes[1].Y;
                    vx1[2].X = vertexes[2].X;
                    vx1[2].Y = vertexes[2].Y;
                    vx1[3].X = vertexes[3].X;
                    vx1[3].Y = vertexes[3].Y;
                    vx1[4].X = vx1[0].X;
                    vx1[4].Y = vx1[0].Y;

                    area_graphics_path.AddPolygon(vx1);

                    border_graphics_path.AddLines(vx1);

                    region = new Region(area_graphics_path);
                    region.Union(border_graphics_path);

                    areacolor = DEFAULT_AREA_COLOR;
                    bordercolor = DEFAULT_BORDER_COLOR;
                    init_position.X = 0;
                    init_position.Y = 0;
                    skeleton = false;
                    Centroid();
                    text = caption;
                    // A new font copied from the target control's font, owned here and disposed by
                    // the finalizer.
                    text_font = new Font(target.Font.FontFamily, target.Font.Size, target.Font.Style);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, ex.Source);
                }            
            }
        }	// Constructor

        /// <summary>
        /// Releases the GDI+ objects this area created; each is null-checked because a constructor
        /// may leave them unset.
        /// </summary>
        ~CRectArea()
        {
            if (text_font != null)
                text_font.Dispose();
            if (region != null)
                region.Dispose();
            if (area_graphics_path != null)
                area_graphics_path.Dispose();
            if (border_graphics_path != null)
                border_graphics_path.Dispose();

        }

        //---------------------------------------------------------------------
        // Properties

        public Color AreaColor
        {
            get { return areacolor; }
            set { areacolor = value; }
        }

        public Color BorderColor
        {
            get { return bordercolor; }
            set { bordercolor = value; }
        }

        public Region Region
        {
            get { return region; }
        }

        /// <summary>
        /// Reports the fixed border pen width of 3.
        /// </summary>
        public float BorderSize
        {
            get { return CRectArea.BORDER_SIZE; }
        }

        //---------------------------------------------------------------------
        // Methods

        public override void Draw( Graphics g )
        {
            Pen p;
            Brush b;
            Color c;

            // c is used only for the caption brush: red while selected or hovered, otherwise the
            // area colour; the fill below always uses areacolor.
            if (mouse_select == true)
                c = SELECTED_AREA_COLOR;
            else if (mouse_hover == true)
                c = SELECTED_AREA_COLOR;
            else
                c = areacolor;

            // Dotted border of BORDER_SIZE width; outline-only mode switches it to dashed below.
            p = new Pen(bordercolor, CRectArea.BORDER_SIZE);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // The fill goes first, so the caption is drawn over it.
            b = new SolidBrush(areacolor);
            g.FillPath(b, area_graphics_path);
            b.Dispose();

            if (skeleton)
            {
                p.Width = CRectArea.BORDER_SIZE;
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            }
            else
            {
                if (text != string.Empty)
                {
                    b = new SolidBrush(c);
                    // The caption's top-left corner is placed at the centroid, so the text extends
                    // right and down from the centre.
                    g.DrawString(text, text_font, b, centroid);
                    b.Dispose();
                }
            }

            // The border is drawn last, over the fill and the caption.
            g.DrawPath(p, border_graphics_path);
            p.Dispose();

        }	// Draw

        /// <summary>
        /// Averages the corners with integer division: (10,20),(50,20),(50,60),(10,60) sum to
        /// (120,160) and give (30,40).
        /// </summary>
        public Point Centroid()
        {
            centroid.X = 0;
            centroid.Y = 0;
            for (int i = 0; i < vertexes.Length; i++)
            {
                centroid.X += vertexes[i].X;
                centroid.Y += vertexes[i].Y;
            }

            centroid.X /= vertexes.Length;
            centroid.Y /= vertexes.Length;

            return centroid;
        }	// Centroid

        public override bool MouseEventHandler( Graphics g, MouseEventArgs e, ref Point delta )
        {
            // Any event without the left button clears selection and its start point.
            if (e.Button != MouseButtons.Left)
            {
                mouse_select = false;
                init_position.X = 0;
                init_position.Y = 0;
            }
    
            if (region.IsVisible(new Point(e.X, e.Y)) == true)
            {
                // A left press inside the area marks it selected and records where the press
                // happened.
                if (e.Button == MouseButtons.Left && mouse_select == false)
                {
                    mouse_select = true;
                    init_position.X = e.X;
                    init_position.Y = e.Y;
                }

                // verifica se o mouse esta sobre
                if (mouse_hover == false && mouse_select == false)
                {
                    mouse_hover = true;
                    target.Invalidate();
                    return false;
                }
            }
            else
            {
                // verifica se o mouse esta fora
                if (mouse_select == false && mouse_hover == true)
                {
                    mouse_hover = false;
                    target.Invalidate();
                    return false;
                }
            }
            // Every path returns false, reporting no movement and leaving delta unchanged.
            return false;
        }	// MouseEventHandler

        /// <summary>
        /// Reads vertex indices 0 to 3, so it relies on the four corners set up by a constructor.
        /// </summary>
        public override void Move( Graphics g, Point delta )
        {
            for (int i = 0; i < vertexes.Length; i++)
            {
                vertexes[i].X += delta.X;
                vertexes[i].Y += delta.Y;
           }

            // Both paths are cleared and rebuilt in the same closed five-point form the
            // constructors use.
            area_graphics_path.Reset();
            border_graphics_path.Reset();

            Point[] vx1 = new Point[5];

            vx1[0].X = vertexes[0].X;
            vx1[0].Y = vertexes[0].Y;
            vx1[1].X = vertexes[1].X;
            vx1[1].Y = vertexes[1].Y;
            vx1[2].X = vertexes[2].X;
            vx1[2].Y = vertexes[2].Y;
            vx1[3].X = vertexes[3].X;
            vx1[3].Y = vertexes[3].Y;
            vx1[4].X = vx1[0].X;
            vx1[4].Y = vx1[0].Y;

            area_graphics_path.AddPolygon(vx1);

            border_graphics_path.AddLines(vx1);

            // The region is emptied and refilled from both paths, reproducing the constructors'
            // region at the new position.
            region.MakeEmpty();
            region.Union(area_graphics_path);
            region.Union(border_graphics_path);

            // Recomputed so the caption follows the moved rectangle.
            Centroid();

            target.Invalidate();
        }	// Move
	}
}

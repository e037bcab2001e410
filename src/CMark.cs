/*
 * Defines a draggable polygon mark that fills its inherited vertexes, outlines them and writes an
 * optional caption centred on their mean point. A GraphicsPath and a Region are kept in step with
 * those vertexes. MouseEventHandler tracks hover and left-button selection; while selected, it
 * shifts the vertexes and control points by the pointer's movement and reports the centroid's
 * shift through delta. Move applies an outside shift the same way, without touching mouse state.
 * After a geometry change the path and region are rebuilt, the centroid is recomputed and the
 * target control is invalidated, so Draw repaints the new shape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LiAr
{
    public class CMark:CElement
    {
        // Graphic Path
        GraphicsPath graphics_path;
        // Graphic Options
        Color backcolor;
        Color bordercolor;
        /// <summary>
        /// Hit-test area built from graphics_path; it must be refilled whenever the path changes,
        /// or pointer tests would use the old position.
        /// </summary>
        Region region;
        /// <summary>
        /// Last pointer position seen during a drag; each event's movement is measured from it and
        /// then it is advanced.
        /// </summary>
        Point init_position;
        /// <summary>
        /// Mean of the vertexes, cached by Centroid(); the caption is centred on it and drags
        /// report how far it moved.
        /// </summary>
        Point centroid;
        Font text_font;
        string text;
        bool mouse_hover;
        bool mouse_select;
        /// <summary>
        /// When true, Draw shows only a dashed outline with no fill and no caption.
        /// </summary>
        bool skeleton;

        //---------------------------------------------------------------------
        // Construtor

        public CMark( Control tg, Point[] vx, Point[] ctrl ):base( tg, vx, ctrl )
        {
            // Errors are shown in a message box, leaving the object partly built.
            try
            {
                graphics_path = new GraphicsPath();
                graphics_path.AddPolygon(vertexes);
                region = new Region(graphics_path);

                backcolor = Color.White;
                bordercolor = Color.Black;
                init_position.X = 0;
                init_position.Y = 0;
                skeleton = false;
                // Centroid runs once the vertexes are in place, because Draw centres the caption
                // on the cached value.
                Centroid();
                text = string.Empty;
                // Without a caption no font is created; Draw only reaches for the font when text
                // is non-empty.
                text_font = null;
            }
            catch (Exception ex )
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, ex.Source);
            }
        }

        public CMark( Control tg, Point[] vx, Point[] ctrl, string caption ):base( tg, vx, ctrl )
        {
            try
            {
                graphics_path = new GraphicsPath();
                graphics_path.AddPolygon(vertexes);
                region = new Region(graphics_path);

                backcolor = Color.White;
                bordercolor = Color.Black;
                init_position.X = 0;
                init_position.Y = 0;
                skeleton = false;
                Centroid();
                text = caption;
                // A new font copied from the target control's font; this mark owns it and the
                // finalizer disposes it.
                text_font = new Font(target.Font.FontFamily, target.Font.Size, target.Font.Style);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, ex.Source);
            }
        }

        /// <summary>
        /// Releases the GDI+ objects this mark created; each is null-checked because a failed
        /// constructor can leave some unset.
        /// </summary>
        ~CMark()
        {
            if( text_font != null )
                text_font.Dispose();

            if (region != null)
                region.Dispose();
            if (graphics_path != null)
                graphics_path.Dispose();
        }

        //---------------------------------------------------------------------
        // Properties

        public Color BackgroundColor
        {
            get { return backcolor; }
            set { backcolor = value; }
        }

        public Color BorderColor
        {
            get { return bordercolor; }
            set { bordercolor = value; }
        }

        /// <summary>
        /// Returns the live region, which drags and moves change in place.
        /// </summary>
        public Region Region
        {
            get { return region; }
        }

        public string Caption
        {
            get { return text; }
            set { text = value; }
        }

        //---------------------------------------------------------------------
        // Methods

        public override void Draw( Graphics g )
        {
            Pen p;
            Brush b = null;

            // The border colour is recomputed from mouse state on every paint, so a value set
            // through BorderColor is replaced here.
            SetProperties();

            p = new Pen(bordercolor, 1);
            if (skeleton)
            {
                p.Width = 1;
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            }
            else
            {
                b = new SolidBrush(backcolor);
                // The fill is painted before the caption and the outline so both stay visible on
                // top of it.
                g.FillPath(b, graphics_path);
                b.Dispose();

                if (text != string.Empty)
                {
                    b = new SolidBrush(bordercolor);
                    // The caption is shifted back by half its measured size so its centre, not its
                    // top-left corner, sits on the centroid.
                    SizeF size = g.MeasureString(text, text_font);
                    g.DrawString(text, text_font, b, 
                                centroid.X - size.Width / 2, 
                                centroid.Y - size.Height / 2);
                    b.Dispose();
                }

            }
            g.DrawPath(p, graphics_path);
            p.Dispose();
        }	// Draw

        /// <summary>
        /// Red while selected or hovered, white otherwise.
        /// </summary>
        public void SetProperties()
        {
            if (mouse_select == true)
                bordercolor = Color.Red;
            else if (mouse_hover == true)
                bordercolor = Color.Red;
            else
                bordercolor = Color.White;
        }	// SetProperties

        /// <summary>
        /// Clears hover, selection and outline-only mode; the blue border lasts only until Draw
        /// calls SetProperties again.
        /// </summary>
        public void Release()
        {
            mouse_hover = false;
            mouse_select = false;
            skeleton = false;
            bordercolor = Color.Blue;
        }	// Release

        /// <summary>
        /// Averages the vertex coordinates with integer division, so results truncate:
        /// (0,0),(10,0),(10,5),(0,5) sum to (20,10) and give (5,2).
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
            // Any event without the left button ends a drag and forgets its start point.
            if (e.Button != MouseButtons.Left)
            {
                mouse_select = false;
                init_position.X = 0;
                init_position.Y = 0;
            }

            if (region.IsVisible(new Point(e.X, e.Y)) == true)
            {
                // A left press inside the shape starts a drag from the current pointer position,
                // so the first drag step below moves by zero.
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

            // Selection holds while the left button stays down, so the shape keeps following the
            // pointer even if a fast move leaves the region first.
            if (mouse_select == true)
            {
                // Movement since the last event: going from (100,100) to (104,97) gives dx 4 and
                // dy -3, and init_position becomes (104,97).
                int dx = e.X - init_position.X;
                int dy = e.Y - init_position.Y;
                init_position.X = e.X;
                init_position.Y = e.Y;

                for (int i = 0; i < vertexes.Length; i++)
                {
                    vertexes[i].X += dx;
                    vertexes[i].Y += dy;
                }

                if (controls != null)
                {
                    for( int i=0; i<controls.Length; i++ )
                    {
                        controls[i].X += dx;
                        controls[i].Y += dy;
                    }
                }

                // The path and region are rebuilt from the moved vertexes so later hit tests and
                // painting see the new position.
                graphics_path.Reset();
                graphics_path.AddPolygon(vertexes);
                region.MakeEmpty();
                region.Union(graphics_path);

                // delta first holds the old centroid and, after Centroid(), the difference; the
                // true return tells the caller delta carries this shift.
                delta.X = centroid.X;
                delta.Y = centroid.Y;

                Centroid();

                delta.X = centroid.X - delta.X;
                delta.Y = centroid.Y - delta.Y;

                target.Invalidate();

                return true;
            }

            return false;
        }	// MouseEventHandler

        /// <summary>
        /// Shifts the vertexes and control points by delta and rebuilds the path and region, then
        /// recomputes the centroid and repaints.
        /// </summary>
        public override void Move( Graphics g, Point delta )
        {
            for (int i = 0; i < vertexes.Length; i++)
            {
                vertexes[i].X += delta.X;
                vertexes[i].Y += delta.Y;
                graphics_path.Reset();
                graphics_path.AddPolygon(vertexes);
                region.MakeEmpty();
                region.Union(graphics_path);
            }

            if (controls != null)
            {
                for (int i = 0; i < controls.Length; i++)
                {
                    controls[i].X += delta.X;
                    controls[i].Y += delta.Y;
                }
            }

            Centroid();

            target.Invalidate();
        }	// Move
    }
}

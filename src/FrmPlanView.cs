/*
 * A dockable Windows Forms panel that draws a top-down plan of the project: one marker and one
 * source line per system, one polygon per audience area, and optionally a plotted level map with a
 * background image. InitControl must run first because it creates the element lists, the surface
 * and the data lists. CreateElements then rebuilds the drawable elements from Program.project,
 * mapping real coordinates to pixels through RealToScreen. The mouse handlers select systems and
 * drag them, snapping a dragged system onto the line of another system with the same rotation.
 * They also report the cursor position, plus z and SPL read from a grid that PlotData fills.
 * SysDirection models a system's line as a slope and intercept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace LiAr
{
	public class FrmPlanView : DockContent
	{
		private const Int32 CTRLBARSIZE = 16;
		private const Int32 SURFXPOS = 0;
		/// <summary>
		/// Surface origin in form pixels: the plot area starts 26 pixels below the form's top edge.
		/// </summary>
		private const Int32 SURFYPOS = 26;
		/// <summary>
		/// Subtracted from the form's width and height to size the surface, both in InitControl and
		/// on every resize.
		/// </summary>
		private const Int32 SURFXMAR = 10;
		private const Int32 SURFYMAR = 10;
		/// <summary>
		/// Filled by CreateElements in this order: one CSys per system, one CSourceLine per system,
		/// then one CRectArea per area from highest to lowest. Paint relies on the areas being the
		/// last areas.Count entries.
		/// </summary>
		private List<CElement> elements;
		/// <summary>
		/// One entry per system, at the same index as the system and its marker's Group; used only
		/// for snapping while dragging.
		/// </summary>
		private List<SysDirection> directions;
		/// <summary>
		/// Index into elements of the item being dragged, or -1 when no drag is in progress.
		/// </summary>
		private Int32 sel_item_index;
		public CSurface surface;
		private Point surface_posi;
		private Size surface_size;
		/// <summary>
		/// Row 0 holds area indices stored as floats, row 1 the lowest corner z of each area,
		/// sorted highest first; also handed to PlanPlot.
		/// </summary>
		private float[,] areaZorder;
		private String image_path;
		private Int32 XMETRICS;
		private Int32 YMETRICS;
		private Int32 ZMETRICS;
		/// <summary>
		/// Copies of the plotted SPL grids and their 3D points; while data is empty, Paint draws
		/// the area outlines instead of a map.
		/// </summary>
		private List<float[,]> data;
		private List<CLAPoint3D[,]> coord;
		/// <summary>
		/// Cell counts of the readout grid across the surface at map_resolution; these set the size
		/// of info.
		/// </summary>
		private Int32 NX;
		private Int32 NY;
		/// <summary>
		/// Per-cell lookup for the mouse readout; null until PlotData runs and again after
		/// ClearData.
		/// </summary>
		private PInfo[,] info;
        private CheckBox chk_invisibile;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Enables double-buffered user painting; the lists stay null, so the mouse handlers do
		/// nothing until InitControl runs.
		/// </summary>
		public FrmPlanView()
		{
			InitializeComponent();
			AutoScaleMode = Program.SWScaleMode;
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			image_path = String.Empty;
			elements = null;
			directions = null;
			areaZorder = null;
			info = null;
		}

		/// <summary>
		/// Needs InitControl to have created the surface; the stored z metrics are reapplied so the
		/// scale follows the new range.
		/// </summary>
		public void SetZrange(float zmin, float zmax)
		{
			surface.ZMin = zmin;
			surface.ZMax = zmax;
			surface.SetZMetrics(ZMETRICS);
		}

		/// <summary>
		/// Creates the lists and the surface, then fits the requested x/y range into it with one
		/// scale for both axes. Call it before UpdateGUI, CreateElements or PlotData.
		/// </summary>
		public void InitControl(
			float xmin,
			float xmax,
			float ymin,
			float ymax,
			float zmin,
			float zmax,
			Int32 xmetrics,
			Int32 ymetrics,
			Int32 zmetrics)
		{
			elements = new List<CElement>();
			directions = new List<SysDirection>();
			XMETRICS = xmetrics;
			YMETRICS = ymetrics;
			ZMETRICS = zmetrics;
			surface_posi = new Point(SURFXPOS, SURFYPOS);
			surface_size = new Size(this.Size.Width - SURFXMAR, this.Size.Height - SURFYMAR);
			surface = new CSurface(this, surface_posi, surface_size);
			surface.UM = "m / m";
			surface.UMZ = "dB";
			surface.ZMin = zmin;
			surface.ZMax = zmax;
			float ratiox;
			float ratioy;
			// compute viewport using metrics
			float Wx = xmax - xmin;
			float Wy = ymax - ymin;
			ratiox = surface.GetSurfaceSize().Width / Wx;
			ratioy = surface.GetSurfaceSize().Height / Wy;
			// The smaller ratio keeps both ranges visible. Example: surface 400x200 px, x 0..100,
			// y 0..20 give ratiox 4 and ratioy 10. Then CUTx = (400/4-100)/2 = 0 and CUTy =
			// 200/4-20 = 30, so y runs 0..50. X padding is split between both sides; y padding is
			// added only at the top.
			if (ratiox < ratioy)
			{
				float CUTx = (surface.GetSurfaceSize().Width / ratiox - Wx) / 2.0f;
				float CUTy = (surface.GetSurfaceSize().Height / ratiox - Wy);
				surface.XMin = xmin - CUTx;
				surface.XMax = xmax + CUTx;
				surface.YMin = ymin;
				surface.YMax = ymax + CUTy;
			}
			else
			{
				float CUTx = (surface.GetSurfaceSize().Width / ratioy - Wx) / 2.0f;
				float CUTy = (surface.GetSurfaceSize().Height / ratioy - Wy);
				surface.YMin = ymin;
				surface.YMax = ymax + CUTy;
				surface.XMin = xmin - CUTx;
				surface.XMax = xmax + CUTx;
			}
			surface.SetXMetrics(xmetrics);
			surface.SetYMetrics(ymetrics);
			surface.SetZMetrics(zmetrics);
			// init other data
			data = new List<float[,]>();
			coord = new List<CLAPoint3D[,]>();
			sel_item_index = -1;
		}

		public void UpdateGUI()
		{
			{
				CreateElements();
			}
		}

		/// <summary>
		/// Linear map from real units to pixels, with y flipped so that YMin lands on the surface's
		/// bottom edge. Example: XMin 0, XMax 100, width 400, left 0 maps x = 25 to pixel 100. A
		/// degenerate range or size returns Point.Empty.
		/// </summary>
		public Point RealToScreen(CLAPoint2D Pr)
		{
			Size s = new Size();
			s = this.surface.GetSurfaceSize();
			Point p = new Point();
			p = this.surface.GetSurfacePosition();
			float dx = (float)(this.surface.XMax - this.surface.XMin);
			float dy = (float)(this.surface.YMax - this.surface.YMin);
			float qx = s.Width;
			float qy = s.Height;
			if (dx <= 0.0f || dy <= 0.0f || qx <= 0.0f || qy <= 0.0f) return Point.Empty;
			return new Point
			{
				X = p.X + (Int32)Math.Round((Pr.x - this.surface.XMin) * (qx) / dx),
				Y = p.Y + s.Height - (Int32)Math.Round((Pr.y - this.surface.YMin) * (qy) / dy)
			};
		}

		/// <summary>
		/// Inverse of RealToScreen without rounding, so a round trip can drift by up to half a
		/// pixel; a degenerate range or size returns a default point.
		/// </summary>
		public CLAPoint2D ScreenToReal(Point Ps)
		{
			Size s = new Size();
			s = this.surface.GetSurfaceSize();
			Point p = new Point();
			p = this.surface.GetSurfacePosition();
			float dx = (float)(this.surface.XMax - this.surface.XMin);
			float dy = (float)(this.surface.YMax - this.surface.YMin);
			float qx = s.Width;
			float qy = s.Height;
			if (dx <= 0.0f || dy <= 0.0f || qx <= 0.0f || qy <= 0.0f) return new CLAPoint2D();
			return new CLAPoint2D
			{
				x = (float)this.surface.XMin + (Ps.X - p.X) * (dx) / qx,
				y = (float)this.surface.YMin - (Ps.Y - (p.Y + s.Height)) * (dy) / qy
			};
		}

		/// <summary>
		/// Returns -1 with no project. Otherwise it clears and rebuilds every element at current
		/// screen positions, so it must run again whenever the viewport changes; it then returns 0.
		/// </summary>
		public Int32 CreateElements()
		{
			if (Program.project != null)
			{
				elements.Clear();
				directions.Clear();
				Int32 n = 0;
				// CREATE SYSTEM ELEMENTS
				if (Program.project.systems.Count > 0)
				{
					n = 0;
					foreach (CLASystem system in Program.project.systems)
					{
						// Added in the same loop as the marker, so directions[n] and the marker
						// with Group n describe project.systems[n].
						directions.Add(new SysDirection(new CLAPoint2D(system.position.x, system.position.y), system.rotation));
						Point posi = RealToScreen(new CLAPoint2D(system.position.x, system.position.y));
						elements.Add(new CSys(this, posi, (n + 1).ToString()));
						// A Group between 0 and systems.Count - 1 is how the mouse handlers
						// recognise a marker and find its system.
						elements[elements.Count - 1].Group = n;
						// The marker's selection state mirrors the program's current system.
						if (Program.GetCurrentSystem() == system)
							((CSys)elements[elements.Count - 1]).Select();
						else
							((CSys)elements[elements.Count - 1]).Deselect();
						n += 1;
					}
				}
				// CREATE SOURCE LINES
				if (Program.project.systems.Count > 0)
				{
					foreach (CLASystem system in Program.project.systems)
					{
						// The visible x/y extent, with the project's bottom and top z, goes to
						// GetPlanViewBounds; the two returned points become the line's screen
						// endpoints.
						CLAPoint3D Pmin = new CLAPoint3D((float)surface.XMin, (float)surface.YMin, Program.project.BL.z);
						CLAPoint3D Pmax = new CLAPoint3D((float)surface.XMax, (float)surface.YMax, Program.project.TR.z);
						CLAPoint2D[] bounds = new CLAPoint2D[2];
						bounds = system.GetPlanViewBounds(Pmax, Pmin);
						Point[] P = new Point[2];
						P[0] = RealToScreen(new CLAPoint2D(bounds[0].x, bounds[0].y));
						P[1] = RealToScreen(new CLAPoint2D(bounds[1].x, bounds[1].y));
						elements.Add(new CSourceLine(this, P));
						((CSourceLine)elements[elements.Count - 1]).LineColor = Color.Black;
						((CSourceLine)elements[elements.Count - 1]).LineWidth = 2.0f;
						((CSourceLine)elements[elements.Count - 1]).LineDashStyle = DashStyle.DashDotDot;
						elements[elements.Count - 1].Group = (int)PLAN_VIEW_ID.NO_ID;
					}
				}
				// CREATE AREAS
				if (Program.project.areas != null)
				{
					n = 0;
					areaZorder = new float[2, Program.project.areas.Count];
					foreach (CLAAudienceArea t in Program.project.areas)
					{
						CLAPoint3D[] P = t.Get3DDrawings();
						// Each area is ranked by the lowest z of its first four 3D corners.
						float zZ = P[0].z;
						if (P[1].z < zZ) zZ = P[1].z;
						if (P[2].z < zZ) zZ = P[2].z;
						if (P[3].z < zZ) zZ = P[3].z;
						areaZorder[0, n] = n;
						areaZorder[1, n] = zZ;
						n += 1;
					}
					Int32 count = Program.project.areas.Count;
					Boolean swapped = false;
					// sort areas by height, highest first
					for (Int32 pass = 0; pass < count; pass++)
					{
						swapped = false;
						for (Int32 k = count - 1; k > pass; k--)
						{
							if (areaZorder[1, k] > areaZorder[1, k - 1])
							{
								float tmp = areaZorder[1, k];
								areaZorder[1, k] = areaZorder[1, k - 1];
								areaZorder[1, k - 1] = tmp;
								tmp = areaZorder[0, k];
								areaZorder[0, k] = areaZorder[0, k - 1];
								areaZorder[0, k - 1] = tmp;
								swapped = true;
							}
						}
						if (!swapped) break;
					}
					n = 0;
					for (; n < count; n++)
					{
						Point[] A = new Point[4];
						CLAPoint2D[] H = new CLAPoint2D[4];
						// Row 0 holds indices as floats, so they are cast back to pick the project
						// area.
						H = Program.project.areas[(Int32)areaZorder[0, n]].GetHorizontalDrawings();
						A[0] = RealToScreen(H[0]);
						A[1] = RealToScreen(H[1]);
						A[2] = RealToScreen(H[2]);
						A[3] = RealToScreen(H[3]);
						elements.Add(new CRectArea(this, A));
						((CRectArea)elements[elements.Count - 1]).AreaColor = Program.project.areas[(Int32)areaZorder[0, n]].color;
						((CRectArea)elements[elements.Count - 1]).BorderColor = Color.DarkGray;
						// The group number uses the sorted position n, not the area's index in the
						// project.
						elements[elements.Count - 1].Group = (int)PLAN_VIEW_ID.AUDIENCE_BASE_ID + n;
					}
				}
			}
			else return -1;
			Invalidate(true);
			return 0;
		}

		/// <summary>
		/// Fills the four bounds and returns 0 only when a surface exists with positive x and y
		/// ranges; otherwise it returns 1 and leaves the arguments untouched.
		/// </summary>
		public Int32 GetSurfaceBounds(ref float Xmin, ref float Xmax, ref float Ymin, ref float Ymax)
		{
			if (surface != null)
			{
				if ((surface.XMin < surface.XMax) && (surface.YMin < surface.YMax))
				{
					Xmin = (float)surface.XMin;
					Xmax = (float)surface.XMax;
					Ymin = (float)surface.YMin;
					Ymax = (float)surface.YMax;
					return 0;
				}
			}
			return 1;
		}

		/// <summary>
		/// Repeats InitControl's fitting using the project's BL/TR corners, then rebuilds elements
		/// because their pixel positions change. A non-positive ratio (e.g. the form shrinks below
		/// the margins) returns early, leaving the surface resized but with its old range.
		/// </summary>
		private void FrmPlanView_SizeChanged(object sender, EventArgs e)
		{
			if ((surface != null) && (Program.project != null))
			{
				surface_size.Width = this.Size.Width - SURFXMAR;
				surface_size.Height = this.Size.Height - SURFYMAR;
				surface.Resize(surface_posi, surface_size);
				float ratiox;
				float ratioy;
				// compute viewport using metrics
				float Wx = Program.project.TR.x - Program.project.BL.x;
				float Wy = Program.project.TR.y - Program.project.BL.y;
				ratiox = surface.GetSurfaceSize().Width / Wx;
				ratioy = surface.GetSurfaceSize().Height / Wy;
				// Also stops before the CUT values divide by a non-positive ratio.
				if ((ratiox <= 0.0f) || (ratioy <= 0.0f)) return;
				if (ratiox < ratioy)
				{
					float CUTx = (surface.GetSurfaceSize().Width / ratiox - Wx) / 2.0f;
					float CUTy = (surface.GetSurfaceSize().Height / ratiox - Wy);
					surface.XMin = Program.project.BL.x - CUTx;
					surface.XMax = Program.project.TR.x + CUTx;
					surface.YMin = Program.project.BL.y;
					surface.YMax = Program.project.TR.y + CUTy;
				}
				else
				{
					float CUTx = (surface.GetSurfaceSize().Width / ratioy - Wx) / 2.0f;
					float CUTy = (surface.GetSurfaceSize().Height / ratioy - Wy);
					surface.YMin = Program.project.BL.y;
					surface.YMax = Program.project.TR.y + CUTy;
					surface.XMin = Program.project.BL.x - CUTx;
					surface.XMax = Program.project.TR.x + CUTx;
				}
				surface.SetXMetrics(XMETRICS);
				surface.SetYMetrics(YMETRICS);
				surface.SetZMetrics(ZMETRICS);
				CreateElements();
			}
		}

		/// <summary>
		/// The first marker whose region contains the click becomes the current system and is
		/// selected; every other marker is deselected. A click on no marker sets the current system
		/// to null.
		/// </summary>
		private void FrmPlanView_MouseDown(Object sender, MouseEventArgs e)
		{
			if (elements != null)
			{
				Boolean first = false;
				for (Int32 n = 0; n < elements.Count; n++)
				{
					if ((0 <= elements[n].Group) && (elements[n].Group < Program.project.systems.Count))
					{
						if (((CSys)elements[n]).Region.IsVisible(e.X, e.Y) && !first)
						{
							Program.SetCurrentSystem(Program.project.systems[elements[n].Group]);
							((CSys)elements[n]).Select();
							first = true;
						}
						else
						{
							((CSys)elements[n]).Deselect();
						}
					}
				}
				if (!first) Program.SetCurrentSystem(null);
				Invalidate(true);
			}
		}

		/// <summary>
		/// Updates the status text, then either looks for an element that starts a drag or
		/// continues the drag under way.
		/// </summary>
		private void FrmPlanView_MouseMove(Object sender, MouseEventArgs e)
		{
			CLASystem sys = null;
			sys = Program.GetCurrentSystem();
			if (elements != null)
			{
				CLAPoint2D p = new CLAPoint2D();
				p = this.ScreenToReal(new Point(e.X, e.Y));
				String mouse_info = "X = " + p.x.ToString("N2") + ", Y = " + p.y.ToString("N2");
				if (info != null)
				{
					// Rounds the cursor's real position to the nearest grid cell. Example: XMin 0,
					// range 100, NX 200, x = 10.3 gives 20.6, so cell 21.
					Int32 a = (Int32)Math.Round((p.x - surface.XMin) * NX / (surface.XMax - surface.XMin));
					Int32 b = (Int32)Math.Round((p.y - surface.YMin) * NY / (surface.YMax - surface.YMin));
					if ((0 <= a) && (a < NX) && (0 <= b) && (b < NY))
						if (info[a, b].valid)
							mouse_info += ", Z = " + info[a, b].z.ToString("N2") + ", SPL = " + info[a, b].SPLval.ToString("N2");
				}
				Program.mainform.SetXYSPL(mouse_info);
				Point drag_vector = new Point(0, 0);
				if (elements.Count > 0)
				{
					Graphics g = Graphics.FromHwnd(this.Handle);
					// The first element whose handler accepts the event becomes the dragged item.
					if (sel_item_index == -1)
					{
						for (Int32 i = 0; i < elements.Count; i++)
						{
							if (elements[i].MouseEventHandler(g, e, ref drag_vector))
							{
								sel_item_index = i;
								break;
							}
						}
					}
					else
					{
						Boolean snap = false;
						// Starts as the dragged system's index; after a snap it becomes the index
						// of the system snapped to, and later code reads that system's line.
						Int32 n = elements[sel_item_index].Group;
						if ((0 <= elements[sel_item_index].Group) && (elements[sel_item_index].Group < Program.project.systems.Count))
						{
							if (sys != null)
							{
								// Changes system pivot point
								Point pivot = new Point();
								// Control point 0 is the marker's pivot; its line is refreshed
								// from the live drag position before the comparison.
								pivot = elements[sel_item_index].GetControlPoint(0);
								CLAPoint2D P = new CLAPoint2D();
								P = this.ScreenToReal(pivot);
								directions[n].SetPosition(P.x, P.y);
								directions[n].SetRotation(sys.rotation);
								//	Do not allow superposition between same rotations
								for (Int32 i = 0; i < directions.Count; i++)
								{
									if ((n != i) && (directions[n].rot == directions[i].rot))
									{
										Single TOUCH;
										Single deltay;
										deltay = Math.Abs(directions[n].GetY0() - directions[i].GetY0());
										if (Single.IsInfinity(directions[n].GetTng()))
										{
											TOUCH = ((Single)this.surface.XMax - (Single)this.surface.XMin) / surface.GetSurfaceSize().Width * 10.0f;
										}
										else
										{
											TOUCH = ((Single)this.surface.YMax - (Single)this.surface.YMin) / surface.GetSurfaceSize().Height * 10.0f;
										}
										if (deltay <= TOUCH)
										{
											((CSys)elements[sel_item_index]).SnapOn();
											n = i;
											snap = true;
											break;
										}
									}
								}
								//	If not snapped, not snap
								if (!snap)
								{
									((CSys)elements[sel_item_index]).SnapOff();
								}
							}
						}
						// A false return ends the drag. The pivot is converted to real units,
						// moved onto the snapped line if there is one, and sent to the properties
						// form as the new position; drawings are then refreshed.
						if (!elements[sel_item_index].MouseEventHandler(g, e, ref drag_vector))
						{
							if ((0 <= elements[sel_item_index].Group) && (elements[sel_item_index].Group < Program.project.systems.Count))
							{
								Point c = new Point();
								c = elements[sel_item_index].GetControlPoint(0);
								CLAPoint2D P = new CLAPoint2D();
								P = this.ScreenToReal(c);
								if (snap)
								{
									// Get desired tangent
									Single desired_tangent;
									desired_tangent = directions[n].GetTng();
									if (Single.IsInfinity(desired_tangent))
									{
										P.x = directions[n].pos.x;
									}
									else
									{
										// On a sloped line x is kept and y is recomputed as y =
										// tan*x + y0 of system n; a vertical line takes that
										// system's x instead.
										P.y = desired_tangent * P.x + directions[n].GetY0();
									}
								}
								if (sys != null)
									Program.mainform.frmProperties.SetSystemPosition(P.x, P.y, sys.position.z);
								Program.mainform.UpdateSystemDrawings();
							}
							sel_item_index = -1;
						}
						else
						{
							// While the drag continues, every other element in the dragged item's
							// Group receives the same drag vector, so they move together.
							for (Int32 t = 0; t < elements.Count; t++)
							{
								if (t != sel_item_index)
								{
									if (elements[sel_item_index].Group == elements[t].Group)
									{
										elements[t].Move(g, drag_vector);
									}
								}
							}
						}
					}
					g.Dispose();
				}
			}
		}

		/// <summary>
		/// The legend and scale are drawn first, then PlanPlot. With a background image, a, bb and
		/// b are the top-left, top-right and bottom-left image corners in pixels; otherwise all
		/// three stay empty points.
		/// </summary>
		private void FrmPlanView_Paint(Object sender, PaintEventArgs e)
		{
			if (surface != null)
			{
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				surface.Legend(e.Graphics);
				Point a = new Point();
				Point b = new Point();
				Point bb = new Point();
				e.Graphics.SmoothingMode = SmoothingMode.Default;
				if (image_path != String.Empty)
				{
					bb = RealToScreen(new CLAPoint2D(Program.project.TR.x, Program.project.TR.y));
					b = RealToScreen(new CLAPoint2D(Program.project.BL.x, Program.project.BL.y));
					a.X = b.X;
					a.Y = bb.Y;
				}
				surface.Scale(e.Graphics);
				if (elements != null)
				{
					surface.PlanPlot(e.Graphics, areaZorder, data, coord, true, a, bb, b);
					if (data.Count == 0)
					{
						e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
						// Draw areas
						for (Int32 i = elements.Count - 1; i > (elements.Count - 1 - Program.project.areas.Count); i--)
							elements[i].Draw(e.Graphics);
						e.Graphics.SmoothingMode = SmoothingMode.None;
					}
					e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					// Draw systems
					for (Int32 i = elements.Count - 1 - Program.project.areas.Count; i >= 0; i--)
						elements[i].Draw(e.Graphics);
				}
			}
		}

		/// <summary>
		/// A non-empty path makes Paint pass the project corners as the image placement.
		/// </summary>
		public void LoadBKGImage(String path)
		{
			image_path = path;
			surface.SetBKGImage(path);
			Invalidate(true);
		}

		/// <summary>
		/// Emptying the lists makes Paint show area outlines again; a null info drops z and SPL
		/// from the readout.
		/// </summary>
		public void ClearData()
		{
			coord.Clear();
			data.Clear();
			info = null;
		}

		/// <summary>
		/// The grid is sized from the surface extent over map_resolution, with every cell starting
		/// invalid. Example: XMin -5, XMax 45, resolution 0.5 give NX = 100, and x = 12.3 lands in
		/// cell 34. d must match c in count and shape. Later points overwrite earlier ones in the
		/// same cell, and Min caps indices at the last cell.
		/// </summary>
		public void PlotData(List<CLAPoint3D[,]> c, List<float[,]> d)
		{
			NX = (Int32)((surface.XMax - surface.XMin) / Program.mainform.map_resolution);
			NY = (Int32)((surface.YMax - surface.YMin) / Program.mainform.map_resolution);
			info = new PInfo[NX, NY];
			for (Int32 mi = 0;
					 mi < NX;
					 mi++)
				for (Int32 mj = 0;
						 mj < NY;
						 mj++)
					info[mi, mj] = new PInfo();
			// Both inputs are copied into new arrays held by this form.
			coord.Clear();
			for (Int32 gi = 0; gi < c.Count; gi++)
			{
				CLAPoint3D[,] v = new CLAPoint3D[c[gi].GetLength(0), c[gi].GetLength(1)];
				for (Int32 gii = 0;
						 gii < c[gi].GetLength(0);
						 gii++)
				{
					for (Int32 gjj = 0;
							 gjj < c[gi].GetLength(1);
							 gjj++)
					{
						v[gii, gjj] = c[gi][gii, gjj];
						Int32 ni = Math.Min(NX - 1, (Int32)((c[gi][gii, gjj].x - surface.XMin) / Program.mainform.map_resolution));
						Int32 nj = Math.Min(NY - 1, (Int32)((c[gi][gii, gjj].y - surface.YMin) / Program.mainform.map_resolution));
						info[ni, nj].valid = true;
						info[ni, nj].z = c[gi][gii, gjj].z;
						info[ni, nj].SPLval = d[gi][gii, gjj];
					}
				}
				coord.Add(v);
			}
			data.Clear();
			for (Int32 gi = 0; gi < d.Count; gi++)
			{
				float[,] v = new Single[d[gi].GetLength(0), d[gi].GetLength(1)];
				for (Int32 gii = 0;
						 gii < d[gi].GetLength(0);
						 gii++)
				{
					for (Int32 gjj = 0;
							 gjj < d[gi].GetLength(1);
							 gjj++)
						v[gii, gjj] = d[gi][gii, gjj];
				}
				data.Add(v);
			}
			Invalidate(true);
		}

		/// <summary>
		/// Returns the form's own list, so changes by the caller show up in the next paint.
		/// </summary>
		public List<float[,]> GetpData()
		{
			return data;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; it hooks Paint, SizeChanged, MouseDown and MouseMove to the handlers
		/// above. The constructor later overrides the AutoScaleMode set here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPlanView));
			this.chk_invisibile = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// chk_invisibile
			// 
			this.chk_invisibile.Location = new System.Drawing.Point(155, 97);
			this.chk_invisibile.Name = "chk_invisibile";
			this.chk_invisibile.Size = new System.Drawing.Size(104, 0);
			this.chk_invisibile.TabIndex = 0;
			this.chk_invisibile.Text = "checkBox1";
			this.chk_invisibile.UseVisualStyleBackColor = true;
			// 
			// FrmPlanView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.Controls.Add(this.chk_invisibile);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmPlanView";
			this.Text = "PLAN view";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmPlanView_Paint);
			this.SizeChanged += new System.EventHandler(this.FrmPlanView_SizeChanged);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmPlanView_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmPlanView_MouseMove);
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// One readout grid cell; valid stays false until a plotted point falls inside it.
	/// </summary>
	public class PInfo
	{
		public Boolean valid;
		public Single SPLval;
		public Single z;
		public PInfo()
		{
			valid = false;
			SPLval = z = 0.0f;
		}
	}

	public class SysDirection
	{
		/// <summary>
		/// Tangents larger than this in magnitude count as vertical; tan of 90 degrees in double
		/// precision lands here.
		/// </summary>
		public const float INFINITY = 1e11f;
		public CLAPoint2D pos;
		public float rot;
		public SysDirection(CLAPoint2D position, float rotation)
		{
			pos = new CLAPoint2D(position.x, position.y);
			rot = rotation;
		}
		public void SetPosition(float x, float y)
		{
			pos.x = x;
			pos.y = y;
		}
		public void SetRotation(float r)
		{
			rot = r;
		}
		/// <summary>
		/// Converts rot from degrees and returns signed infinity for vertical lines, which GetY0
		/// and the snapping code test for.
		/// </summary>
		public float GetTng()
		{
			double r = Math.Tan(rot * (Math.PI / 180.0));
			if (Math.Abs(r) > INFINITY)
			{
				return Single.PositiveInfinity * Math.Sign(r);
			}
			return (Single)r;
		}
		/// <summary>
		/// Gives the y intercept of a sloped line, e.g. pos (2,5) at 45 degrees gives 3; a vertical
		/// line returns its x instead.
		/// </summary>
		public float GetY0()
		{
			float y0;
			float tanr = GetTng();
			if (Single.IsInfinity(tanr))
			{
				//	Calcular directamente el valor de x0
				y0 = pos.x;
			}
			else
			{
				y0 = pos.y - tanr * pos.x;
			}
			return y0;
		}
	}
}

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace LiAr
{
    /// <summary>
    /// Docking theme of the main window: the library's default parts and the skin built by the
    /// designer code, with an auto-hide strip that takes no room (the program auto-hides nothing and
    /// the default panes have no caption to pin), pane strips whose tabs can be clicked and dock
    /// window splitters that can be dragged.
    /// </summary>
    public class CDockTheme : ThemeBase
    {
        /// <summary>
        /// Takes the palette, services and factories of the theme a new DockPanel installs, except
        /// the auto-hide strip, pane strip and window splitter factories.
        /// </summary>
        public CDockTheme(DockPanelSkin skin)
        {
            ThemeBase def = new DockPanel().Theme;
            Skin = skin;
            ColorPalette = def.ColorPalette;
            ImageService = def.ImageService;
            PaintingService = def.PaintingService;
            Extender.AutoHideStripFactory = new AutoHideStripFactory();
            Extender.AutoHideWindowFactory = def.Extender.AutoHideWindowFactory;
            Extender.DockIndicatorFactory = def.Extender.DockIndicatorFactory;
            Extender.DockOutlineFactory = def.Extender.DockOutlineFactory;
            Extender.DockPaneCaptionFactory = def.Extender.DockPaneCaptionFactory;
            Extender.DockPaneFactory = def.Extender.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = def.Extender.DockPaneSplitterControlFactory;
            Extender.DockPaneStripFactory = new DockPaneStripFactory();
            Extender.DockWindowFactory = def.Extender.DockWindowFactory;
            Extender.FloatWindowFactory = def.Extender.FloatWindowFactory;
            Extender.PaneIndicatorFactory = def.Extender.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = def.Extender.PanelIndicatorFactory;
            Extender.WindowSplitterControlFactory = new WindowSplitterFactory();
        }

        /// <summary>Creates the EmptyAutoHideStrip.</summary>
        private class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                return new EmptyAutoHideStrip(panel);
            }
        }

        /// <summary>
        /// Auto-hide strip kept at zero size: the panel sizes its strip to the whole panel and Mono
        /// ignores the Region that should leave the panes uncovered.
        /// </summary>
        private class EmptyAutoHideStrip : AutoHideStripBase
        {
            public EmptyAutoHideStrip(DockPanel panel) : base(panel)
            {
            }

            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(x, y, 0, 0, specified);
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return Rectangle.Empty;
            }

            protected override IDockContent HitTest(Point point)
            {
                return null;
            }

            protected override int MeasureHeight()
            {
                return 0;
            }
        }

        /// <summary>Creates a WindowSplitter for every dock window.</summary>
        private class WindowSplitterFactory : DockPanelExtender.IWindowSplitterControlFactory
        {
            public SplitterBase CreateSplitterControl(ISplitterHost host)
            {
                return new WindowSplitter(host);
            }
        }

        /// <summary>
        /// Splitter between a dock window and the documents, as wide as the room the window leaves
        /// for it (the library's default has no size and does not drag). Releasing the left button
        /// moves it by the distance dragged, kept within the window's drag limits.
        /// </summary>
        private class WindowSplitter : SplitterBase
        {
            private readonly ISplitterHost host;
            private Point start;

            public WindowSplitter(ISplitterHost host)
            {
                this.host = host;
            }

            protected override int SplitterSize
            {
                get { return host.DockPanel.Theme.Measures.SplitterSize; }
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                start = e.Location;
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (e.Button != MouseButtons.Left) return;
                Rectangle limit = RectangleToClient(host.DragLimitBounds);
                if (host.IsVertical)
                    host.MoveSplitter(Math.Max(limit.Left, Math.Min(limit.Right, e.X)) - start.X);
                else
                    host.MoveSplitter(Math.Max(limit.Top, Math.Min(limit.Bottom, e.Y)) - start.Y);
            }
        }

        /// <summary>Creates a TabStrip for every pane.</summary>
        private class DockPaneStripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new TabStrip(pane);
            }
        }

        /// <summary>
        /// One row of tabs in the skin's colours; a click on a tab activates its content (done by
        /// DockPaneStripBase.OnMouseDown through HitTest). The pane asks for it on a document pane,
        /// and on a tool window pane only when it holds more than one content.
        /// </summary>
        private class TabStrip : DockPaneStripBase
        {
            private const int TAB_PADDING = 8;

            public TabStrip(DockPane pane) : base(pane)
            {
            }

            private DockPaneStripSkin StripSkin
            {
                get { return DockPane.DockPanel.Theme.Skin.DockPaneStripSkin; }
            }

            protected override int MeasureHeight()
            {
                return StripSkin.TextFont.Height + TAB_PADDING;
            }

            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (GetTabBounds(Tabs[i]).Contains(point)) return i;
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(DockPane.RectangleToScreen(DockPane.DisplayingRectangle));
                return path;
            }

            /// <summary>
            /// Tabs sit side by side from the left, each as wide as its text, shrunk to share the
            /// strip's width when they do not fit.
            /// </summary>
            protected override Rectangle GetTabBounds(Tab tab)
            {
                int x = 0;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    int width = Math.Min(TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText, StripSkin.TextFont).Width + 2 * TAB_PADDING,
                        ClientSize.Width / Tabs.Count);
                    if (Tabs[i] == tab) return new Rectangle(x, 0, width, ClientSize.Height);
                    x += width;
                }
                return Rectangle.Empty;
            }

            /// <summary>
            /// The base class shows the clicked content in the pane. Under Mono the panel tracks no
            /// focus, so its ActiveDocument follows only when the change is made inside its
            /// SuspendLayout/ResumeLayout, whose resume refreshes the active window.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                DockPane.DockPanel.SuspendLayout(true);
                base.OnMouseDown(e);
                DockPane.DockPanel.ResumeLayout(true, true);
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                if (ClientRectangle.Width == 0 || ClientRectangle.Height == 0) return;
                bool document = Appearance == DockPane.AppearanceStyle.Document;
                DockPanelGradient strip = document ? StripSkin.DocumentGradient.DockStripGradient : StripSkin.ToolWindowGradient.DockStripGradient;
                using (Brush back = new LinearGradientBrush(ClientRectangle, strip.StartColor, strip.EndColor, strip.LinearGradientMode))
                    e.Graphics.FillRectangle(back, ClientRectangle);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    Rectangle bounds = GetTabBounds(Tabs[i]);
                    if (bounds.Width == 0) continue;
                    bool active = Tabs[i].Content == DockPane.ActiveContent;
                    TabGradient tab = document
                        ? (active ? StripSkin.DocumentGradient.ActiveTabGradient : StripSkin.DocumentGradient.InactiveTabGradient)
                        : (active ? StripSkin.ToolWindowGradient.ActiveTabGradient : StripSkin.ToolWindowGradient.InactiveTabGradient);
                    using (Brush fill = new LinearGradientBrush(bounds, tab.StartColor, tab.EndColor, tab.LinearGradientMode))
                        e.Graphics.FillRectangle(fill, bounds);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, StripSkin.TextFont, bounds, tab.TextColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                }
            }
        }
    }
}

/*
 * A Form base class that passes Text through MsgMgr.getMsg and, on each activation, re-clicks the
 * selected button or reopens the selected drop-down of every ToolStrip found among its child
 * controls. The ToolStrip list is gathered on the first such activation and cached in the
 * instance. Static helpers compute locations that place a form beside or inside another form, a
 * parent's client area or a screen's working area, clamped to the working area of the screen
 * holding the anchor point. AddFormToControl embeds a form as a filling child control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace dorronor.UI
{
    public class SzForm : Form
    {
        private bool _activateClicksToolStrip;
        /// <summary>
        /// Stays null until the first activation with ActivateClicksToolStrip on; ToolStrips added
        /// to the form after that are not found.
        /// </summary>
        List<ToolStrip> _toolStripsInForm = null;


        public SzForm() : base()
        {
            _activateClicksToolStrip = true;
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The stored text is getMsg's result, so reading Text returns that rather than the
                // string that was assigned.
                base.Text = MsgMgr.getMsg(value);
            }
        }

        [DescriptionAttribute("Kennzeichen, ob beim Aktivieren der Form das selektierte ToolStripItem programmseitig angeklickt werden soll.")]
        [DefaultValue(true)]
        public bool ActivateClicksToolStrip
        {
            get { return _activateClicksToolStrip; }
            set { _activateClicksToolStrip = value; }
        }

        /// <summary>
        /// Ersetzt ReActivate Methode durch Eigene. Weist selektierten ToolButtons ctrls die angedrückte Wirkung auf.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
            // Base runs first so Activated handlers have run before any button is clicked again.
            base.OnActivated(e);

            if (ActivateClicksToolStrip)
            {
                //ToolStrips der Form einmalig ermitteln
                if (_toolStripsInForm == null)
                {
                    _toolStripsInForm = new List<ToolStrip>();
                    FindToolStrips(this, _toolStripsInForm); 
                }

                // Only the first selected item in each strip is acted on; the breaks below leave
                // the item loop and go on with the next strip.
                foreach (ToolStrip ts in _toolStripsInForm)
                {
                    foreach (ToolStripItem tsi in ts.Items)
                    {
                        // Items that are neither buttons nor drop-down items, such as labels or
                        // separators, are skipped.
                        if (tsi is ToolStripButton)
                        {
                            ToolStripButton tsb = (ToolStripButton)tsi;
                            if (tsb.Selected)
                            {
                                // PerformClick raises the button's Click as if the user had
                                // clicked it.
                                tsb.PerformClick();

                                //Weitere ToolStrips suchen
                                break;
                            }

                        }
                        else if (tsi is ToolStripDropDownItem)
                        {
                            ToolStripDropDownItem tsdd = (ToolStripDropDownItem)tsi;
                            if (tsdd.Selected)
                            {
                                tsdd.ShowDropDown();

                                //Weitere ToolStrips suchen
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Walks the whole control tree depth-first, so ToolStrips nested in panels or other
        /// containers are found, and each ToolStrip's own child controls are searched too.
        /// </summary>
        static void FindToolStrips(Control pCntrl, List<ToolStrip> pListToolStrips)
        {
            foreach (Control c in pCntrl.Controls)
            {
                if (c is ToolStrip)
                {
                    pListToolStrips.Add((ToolStrip)c);
                }


                if (c != null)
                {
                    FindToolStrips(c, pListToolStrips);
                }
            }
        }


        #region Kleine Helferfunktionen

        public static Point GetDockingLocation(Form formToDock, Form formToDockTo, ContentAlignment align, bool isXInside, bool isYInside)
        {
            // Docks against the other form's outer bounds, Location and Size, not its client area.
            return GetDockingLocation(formToDock, formToDockTo.Location, formToDockTo.Size, align, isXInside, isYInside);
        }

        public static Point GetSubformLocation(Form subForm, Form parentForm, ContentAlignment align)
        {
            // Placed over the parent's client area on the screen, where the working area applies,
            // and given back in the parent's client coordinates with the form always inside.
            Point origin = parentForm.PointToScreen(Point.Empty);
            Point pt = GetDockingLocation(subForm, origin, parentForm.ClientSize, align, true, true);
            // Converts the screen point back to the parent's client coordinates; with origin
            // (100,200) and pt (150,260) this gives (50,60).
            return new Point(pt.X - origin.X, pt.Y - origin.Y);
        }

        public static Point GetLocationAlignedInScreen(Form formToAlign, ContentAlignment align)
        {
            // The screen is chosen from the form's top-left corner, so a form mostly on another
            // screen is still aligned to the screen holding that corner.
            Screen scrn = GetScreenForLocation(formToAlign.Location);
            return GetDockingLocation(formToAlign, scrn.WorkingArea.Location, scrn.WorkingArea.Size, align, true, true);
        }

        /// <summary>
        /// First moves pt to the anchor on the target: centred, on the right or bottom edge, or
        /// left or top as given. Then it shifts the form by its own size so it sits inside or
        /// outside that edge, and finally clamps it to a working area. Example: target at (0,0)
        /// sized 800x600, form 200x100, MiddleRight, isXInside false: pt is (799,250), X stays 799,
        /// and Y is (600-100)/2=250. Centre alignments ignore the inside flag on that axis.
        /// </summary>
        private static Point GetDockingLocation(Form formToDock, Point LocToDockTo, Size SizeToDockTo, ContentAlignment align, bool isXInside, bool isYInside)
        {
            Point pt = LocToDockTo;
            switch (align)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    pt.X += (SizeToDockTo.Width - formToDock.Width) / 2;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    // Width-1 puts the anchor on the target's last pixel column, not one past it.
                    pt.X += (SizeToDockTo.Width-1);
                    break;
            }
            switch (align)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    pt.Y += (SizeToDockTo.Height - formToDock.Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    pt.Y += (SizeToDockTo.Height-1);
                    break;
            }

            // pt is kept unshifted because the clamping screen is chosen from the anchor, not from
            // the form's final position.
            Point retPt = pt;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    if (!isXInside)
                    {
                        retPt.X -= formToDock.Width;
                    }
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    if (isXInside)
                    {
                        retPt.X -= formToDock.Width;
                    }
                    break;
            }

            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    if (!isYInside)
                    {
                        retPt.Y -= formToDock.Height;
                    }
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    if (isYInside)
                    {
                        retPt.Y -= formToDock.Height;
                    }
                    break;
            }

            Screen screenOfTarget = GetScreenForLocation(pt);
            // Bottom and right limits are applied before top and left, so a form larger than the
            // working area ends up with its top-left corner in view.
            retPt.Y = Math.Min(retPt.Y, screenOfTarget.WorkingArea.Bottom - formToDock.Height);
            retPt.X = Math.Min(retPt.X, screenOfTarget.WorkingArea.Right - formToDock.Width);
            retPt.X = Math.Max(retPt.X, screenOfTarget.WorkingArea.Left);
            retPt.Y = Math.Max(retPt.Y, screenOfTarget.WorkingArea.Top);

            return retPt;
        }

        public static Screen GetScreenForLocation(Point pPoint)
        {
            // Sorted by left edge so that a point lying on no screen falls back to the leftmost
            // one; sorting a clone leaves the AllScreens result in its own order.
            Screen[] allScreens = (Screen[])Screen.AllScreens.Clone();
            Array.Sort(allScreens, new ScreenSorter());
            Screen retScreen = allScreens[0]; 
            foreach (Screen sc in allScreens)
            {
                // Bounds rather than WorkingArea, so a point over the taskbar still selects that
                // screen.
                if (sc.Bounds.Contains(pPoint))
                {
                    retScreen = sc;
                    break;
                }
            }

            return retScreen;

        }


        /// <summary>
        /// Compares Bounds.Left only; screens with equal left edges have no fixed order, since
        /// Array.Sort is not stable.
        /// </summary>
        class ScreenSorter : IComparer<Screen>
        {
            public int Compare(Screen x, Screen y)
            {
                return x.Bounds.Left.CompareTo(y.Bounds.Left);
            }
        }

        #endregion


        #region Funktionen zur Arbeit mit MDI formen ,sub Form ohne MFC

        /// <summary>
        /// A null form is ignored. TopLevel must be false before adding, because a top-level form
        /// cannot be added to Controls, and Dock Fill makes it cover the control's client area.
        /// </summary>
        public static void AddFormToControl(Control pControl, Form pForm)
        {
            if (pForm != null)
            {
                pForm.TopLevel = false;
                pControl.Controls.Add(pForm);
                pForm.Dock = DockStyle.Fill;
                pForm.Show();
            }
        }

        #endregion




        
    }
}

/*
 * Drop-down list that offers the known colors of System.Drawing, filtered by ColorSet and ordered
 * by name, and paints each entry as a color swatch followed by its name. Setting Colors rebuilds
 * the item list, and drawing reads the items back as Color values, so only Colors should fill
 * them. The brushes, pen and two fonts used for painting are created in the constructor, recreated
 * when ForeColor, BackColor or Font change, and disposed with the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;

namespace dorronor.UI
{
	[ToolboxBitmap(typeof(ComboBox))]
	public class SzColorComboBox : SzComboBox
	{
		/* Enums
		 * ------------------------------------------------------------------------------------------------------------ */
		public enum ColorSet
		{
			SystemAndWeb = 0,
			System,
			Web,
		}

		/* Constants
		 * ------------------------------------------------------------------------------------------------------------ */
		private const ColorSet _defColorSet = ColorSet.Web;
		private const DrawMode _defDrawMode = DrawMode.OwnerDrawFixed;
		private const ComboBoxStyle _defComboBoxStyle = ComboBoxStyle.DropDownList;
		/// <summary>
		/// Lower bound for ItemHeight, so a swatch (ItemHeight minus 5) is at least 10 px tall.
		/// </summary>
		private const int _MinItemHeight = 15;

		/* Variables
		 * ------------------------------------------------------------------------------------------------------------ */
		private ColorSet _colorset = _defColorSet;
		private SolidBrush _brushBackColor;
		private SolidBrush _brushForeColor;
		private Pen _penForeColor;
		private Font _fontSys;
		private Font _fontNonSys;

		/* Construction
		 * ------------------------------------------------------------------------------------------------------------ */
		public SzColorComboBox()
			: base()
		{
			// This fills the list even though _colorset already holds the default, because the
			// setter skips only when items exist.
			Colors = _defColorSet;
			base.DrawMode = _defDrawMode;
			base.DropDownStyle = _defComboBoxStyle;

			_brushBackColor = new SolidBrush(BackColor);
			_brushForeColor = new SolidBrush(ForeColor);
			_penForeColor = new Pen(ForeColor);

			_fontSys = new Font(Font, Font.Style | FontStyle.Bold);
			// XOR clears the Bold just added. For example, an Italic control font gives Bold
			// Italic for system colors and plain Italic for web colors.
			_fontNonSys = new Font(Font, _fontSys.Style ^ FontStyle.Bold);
		}

		/* Properties
		 * ------------------------------------------------------------------------------------------------------------ */
		[DefaultValue(_defColorSet)]
		public ColorSet Colors
		{
			get { return _colorset; }
			set
			{
				// A rebuild is skipped for the same set, but an empty list is always refilled.
				if (Items.Count > 0 && _colorset == value)
				{
					return;
				}

				_colorset = value;

				// Get all known Colors
				Array knownColors = Enum.GetValues(typeof(KnownColor));
				// SortedList keys by color name, so items come out alphabetically whatever the
				// enum order. Add would throw on a repeated name.
				SortedList<string, Color> allKnownColors = new SortedList<string, Color>(knownColors.Length);
				
				Color c;
				foreach (KnownColor color in knownColors)
				{
					c = Color.FromKnownColor(color);

					if (
						( (_colorset == ColorSet.System || _colorset == ColorSet.SystemAndWeb) && c.IsSystemColor ) ||
						( (_colorset == ColorSet.Web    || _colorset == ColorSet.SystemAndWeb) && !c.IsSystemColor )
						)
					{
						allKnownColors.Add(c.Name, c);
					}
				}

				Items.Clear();
				foreach (var kvp in allKnownColors)
				{
					Items.Add(kvp.Value);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DrawMode DrawMode
		{
			get { return base.DrawMode; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ComboBoxStyle DropDownStyle
		{
			get { return base.DropDownStyle; }
		}

		/// <summary>
		/// Items is read-only and hidden from the designer, so the list is not serialized; it is
		/// rebuilt from Colors.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ObjectCollection Items
		{
			get { return base.Items; }
		}

		[DefaultValue(_MinItemHeight)]
		[Localizable(true)]
		public new int ItemHeight
		{
			get { return base.ItemHeight; }
			// Values below 15 are raised, so setting 10 gives 15.
			set { base.ItemHeight = Math.Max(value, _MinItemHeight); }
		}

		[Category("Property")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SelectedColor
		{
			get
			{
				// With nothing selected the result is Color.Empty. Items are Color values, so the
				// cast holds.
				if (SelectedItem != null)
				{
					return (Color)SelectedItem;
				}

				return Color.Empty;
			}
			set { SelectedItem = value; }
		}

		/* Methods
		 * ------------------------------------------------------------------------------------------------------------ */
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// Draw whole image with Bitmap
			base.OnDrawItem(e);

			// Copy image from Bitmap to ComboBox
			DrawCombo(this, e);
		}

		private void DrawCombo(object sender, DrawItemEventArgs e)
		{
			// An index of -1, meaning no item, draws nothing.
			if (e.Index >= 0)
			{
				Graphics g = e.Graphics;
				Rectangle r = e.Bounds;

				// Draw background
				// -------------------------------------------------
				Brush b = ((e.State & DrawItemState.Selected) == DrawItemState.Selected ||
							(e.State & DrawItemState.Focus) == DrawItemState.Focus)
					? SystemBrushes.Highlight
					: _brushBackColor;
				e.Graphics.FillRectangle(b, r);
				e.DrawFocusRectangle();

				// Draw color rectangle
				// -------------------------------------------------
				Color color = (Color)Items[e.Index];

				// r is a copy of e.Bounds, since Rectangle is a struct. The swatch is 20 px wide
				// and ItemHeight-5 tall, at x 4 and one pixel below the item's top.
				r.Width = 20;
				r.Height = ItemHeight - 5;
				r.X = 4;
				r.Y += 1;
				using (SolidBrush lBrush = new SolidBrush(color))
					g.FillRectangle(lBrush, r);
				g.DrawRectangle(_penForeColor, r);

				// Draw name
				// -------------------------------------------------
				b = ((e.State & DrawItemState.Selected) == DrawItemState.Selected ||
							(e.State & DrawItemState.Focus) == DrawItemState.Focus)
					? SystemBrushes.HighlightText
					: _brushForeColor;

				Font f = Font;
				// Only in SystemAndWeb lists do system colors get the bold font and web colors the
				// plain one; other sets use the control font.
				if (Colors == ColorSet.SystemAndWeb)
				{
					f = (color.IsSystemColor)
						? _fontSys
						: _fontNonSys;
				}
				// Text starts 5 px right of the swatch width, at x 25, and at the item's original
				// top, since r.Top was moved down one pixel.
				g.DrawString(color.Name,
							f,
							b,
							r.Width + 5,
							r.Top - 1);
			}
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);

			// The null checks let this run before the constructor has created the fonts, as the
			// base constructor assigns Font.
			if (_fontSys != null)
			{
				_fontSys.Dispose();
			}
			_fontSys = new Font(Font, Font.Style | FontStyle.Bold);

			if (_fontNonSys != null)
			{
				_fontNonSys.Dispose();
			}
			_fontNonSys = new Font(_fontSys, _fontSys.Style ^ FontStyle.Bold);
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);

			if (_brushForeColor != null)
			{
				_brushForeColor.Dispose();
			}
			_brushForeColor = new SolidBrush(ForeColor);

			if (_penForeColor != null)
			{
				_penForeColor.Dispose();
			}
			_penForeColor = new Pen(ForeColor);
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);

			if (_brushBackColor != null)
			{
				_brushBackColor.Dispose();
			}
			_brushBackColor = new SolidBrush(BackColor);
		}

		protected override void Dispose(bool disposing)
		{
			// The brushes, pen and fonts are the control's own.
			if (disposing)
			{
				if (_brushBackColor != null) _brushBackColor.Dispose();
				if (_brushForeColor != null) _brushForeColor.Dispose();
				if (_penForeColor != null) _penForeColor.Dispose();
				if (_fontSys != null) _fontSys.Dispose();
				if (_fontNonSys != null) _fontNonSys.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

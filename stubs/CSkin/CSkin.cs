// Stand-in for the CSkin skin library (namespaces CCWin, CCWin.SkinClass, CCWin.SkinControl),
// which can't be had here: plain Windows Forms underneath, only the members win8startmenu calls.
// Looks (radius, glass, backs, water text) are stored, not drawn.
using CCWin.SkinClass;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
	public enum MobileStyle { None, TitleMobile, Mobile }

	public class CCSkinMain : Form
	{
		public bool CanResize { get; set; }
		public Size CloseBoxSize { get; set; }
		public Size MaxSize { get; set; }
		public MobileStyle Mobile { get; set; }
		public bool ShowDrawIcon { get; set; }
		public bool Special { get; set; }
		/// <summary>Stored only: a skin keeps its pixel layout whatever the system font.</summary>
		public new AutoScaleMode AutoScaleMode { get; set; }

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// The skin keeps its frame: a form is never shorter than that, so its client area is never negative.
			base.SetBoundsCore(x, y, width, Math.Max(height, SizeFromClientSize(Size.Empty).Height + 1), specified);
		}
	}
}

namespace CCWin.SkinClass
{
	public enum ControlState { Normal, Hover, Pressed, Focused }

	public enum RoundStyle { None, All, Left, Right, Top, Bottom }
}

namespace CCWin.SkinControl
{
	public class SkinButton : Button
	{
		public ControlState ControlState { get; set; }
		public Image DownBack { get; set; }
		public Image MouseBack { get; set; }
		public Image NormlBack { get; set; }
		public bool IsDrawBorder { get; set; }
		public bool IsDrawGlass { get; set; }
		public int Radius { get; set; }
		public RoundStyle RoundStyle { get; set; }
	}

	public class SkinLabel : Label
	{
		public Color BorderColor { get; set; }
	}

	public class SkinListView : ListView { }

	public class SkinProgressBar : ProgressBar { }

	public class SkinTabControl : TabControl { }

	public class WaterTextBox : TextBox
	{
		public Color WaterColor { get; set; }
		public string WaterText { get; set; }
	}

	/// <summary>A box around its text box SkinTxt; the text members reach the inner box.</summary>
	public class SkinTextBox : Panel
	{
		public WaterTextBox SkinTxt = new WaterTextBox();

		public SkinTextBox()
		{
			base.Controls.Add(this.SkinTxt);
		}

		public override string Text { get => SkinTxt.Text; set => SkinTxt.Text = value; }
		public new event EventHandler TextChanged { add => SkinTxt.TextChanged += value; remove => SkinTxt.TextChanged -= value; }
		public string[] Lines { get => SkinTxt.Lines; set => SkinTxt.Lines = value; }
		public int MaxLength { get => SkinTxt.MaxLength; set => SkinTxt.MaxLength = value; }
		public char IsPasswordChat { get => SkinTxt.PasswordChar; set => SkinTxt.PasswordChar = value; }
		public bool IsSystemPasswordChar { get => SkinTxt.UseSystemPasswordChar; set => SkinTxt.UseSystemPasswordChar = value; }
		public bool ReadOnly { get => SkinTxt.ReadOnly; set => SkinTxt.ReadOnly = value; }
		public bool Multiline { get => SkinTxt.Multiline; set => SkinTxt.Multiline = value; }
		public ScrollBars ScrollBars { get => SkinTxt.ScrollBars; set => SkinTxt.ScrollBars = value; }
		public HorizontalAlignment TextAlign { get => SkinTxt.TextAlign; set => SkinTxt.TextAlign = value; }
		public bool WordWrap { get => SkinTxt.WordWrap; set => SkinTxt.WordWrap = value; }
		public Image Icon { get; set; }
		public bool IconIsButton { get; set; }
		public ControlState IconMouseState { get; set; }
		public ControlState MouseState { get; set; }
		public Image DownBack { get; set; }
		public Image MouseBack { get; set; }
		public Image NormlBack { get; set; }
		public Color WaterColor { get; set; }
		public string WaterText { get; set; }
	}
}

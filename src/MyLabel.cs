/*
 * A bare control that paints its Text in black 7-point sans serif, placed a fixed offset left of
 * and above its centre.
 */
using System.Windows.Forms;
using System.Drawing;

//=========================================================
public class MyLabel : Control
{
	public MyLabel ()
	{
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Graphics g = e.Graphics;
		int height = 7;
		int offset = 4;//slide over to get text centered

		Font f = new Font("Microsoft Sans Serif", 7);
		Brush brush = Brushes.Black;
		g.DrawString(Text,f,brush,Width/2-offset,Height/2-height);
		f.Dispose();
	}
}

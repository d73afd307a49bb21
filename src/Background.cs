/*
 * Paints the scene backdrop as a solid yellow rectangle, sized to the control as measured once at
 * construction; later resizes are not picked up.
 */
using System.Windows.Forms;
using System.Drawing;

public class Background{
    protected internal Control component;
    protected internal Size size;

    public virtual Size Size{
        get{
            return size;
        }
    }

    public Background(Control comp){
        component = comp;
        size = comp.Size;
    }

    public virtual void draw(Graphics g){
        g.FillRectangle(Brushes.Yellow, 0, 0, size.Width, size.Height);
    }
}

/*
 * Runs a dot sprite back and forth across the screen, bouncing off the control's edges and
 * speeding up a little on each pass.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;

public class BlueDot : Sprite {
    public const int SA_ADDMONEYBAG = 9;
    public static Image[] image;
    public static ImageAttributes ia = new ImageAttributes();
    private bool hit;
    public static bool newLevel = false;
    public int dotspeed;

    public BlueDot(Control comp)
        : base(comp, image, 0, 1, 4, new Point(0, 220), new Point(10, 0), 25, BA_BOUNCE) {
        hide();
    }

    public BlueDot(Control comp, Point pos)
        : base(comp, image, 0, 1, 4, pos, new Point(0, 0), 25, BA_BOUNCE) {
    }

    public static void initResources() {
        Assembly asm = Assembly.GetExecutingAssembly();
        image = new Image[1];
        for (int i = 0; i < 1; i++) {
            image[i] = new Bitmap(asm.GetManifestResourceStream("bluedot.gif"));
            ia.SetColorKey(Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255));
        }
    }

    public override void draw(Graphics g) {
        if (!hidden)
            g.DrawImage(image[frame], new Rectangle(position.X, position.Y, image[frame].Width, image[frame].Height),
            0, 0, image[frame].Width, image[frame].Height, GraphicsUnit.Pixel, BlueDot.ia);
    }

    /// <summary>
    /// Past X 220 the dot gains speed once, and hit blocks repeats until it is back at X 0, where
    /// it gains again. dotspeed stops at 15, so the speed tops out at 25. Example: dotspeed 3
    /// becomes 4, which sets velocity.X to 14.
    /// </summary>
    public override BitArray update() {
        BitArray action = base.update();
        if (!hidden && !hit && position.X > 220) {
            hit = true;
            if (dotspeed < 15)
                dotspeed++;
            velocity.X = 10 + dotspeed;
        }
        // With the default bounds, X 0 is reached exactly because the bounce clamps the dot to the
        // left edge.
        if (position.X == 0 && !hidden) {
            hit = false;
            if (dotspeed < 15)
                dotspeed++;
            velocity.X = 10 + dotspeed;
        }
        return action;
    }
}

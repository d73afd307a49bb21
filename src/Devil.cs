/*
 * Drives a devil sprite on a randomised timetable held in static flags. After a wait it appears,
 * walks across, patrols back and forth, then leaves the screen and rearms. The cycle starts when
 * dev1 is true, and because the flags are static, every Devil instance shares one timetable.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Drawing.Imaging;

public class Devil : Sprite {
    public const int SA_ADDMONEYBAG = 9;
  public static Image[] image;
  public static ImageAttributes ia = new ImageAttributes();
    public static Random Random = new Random();
    public static Image devil, devil2;
    public static bool dev1, dev2, dev3, dev4, done;
    internal long devtime1, devtime2, devtime3;
    internal int t1, t2, t3, t4, devX, devY;
    internal bool run = true;
    public static Point left = new Point(-5, 0), right = new Point(5, 0), stop;


    /// <summary>
    /// BA_NONE: bounds never limit the devil. It leaves through the x check in update.
    /// </summary>
    public Devil(Control comp)
        : base(comp, image, 0, 1, 4, new Point(-50, 50), new Point(0, 0), 35, BA_NONE) {
        hide();
    }

    public Devil(Control comp, Point pos, int z)
        : base(comp, image, 0, 1, 4, pos, new Point(0, 0), z, BA_NONE) {
    }

    public static void initResources() {
        Assembly asm = Assembly.GetExecutingAssembly();
        image = new Image[6];
        for (int i = 0; i < 6; i++)
            image[i] = new Bitmap(asm.GetManifestResourceStream("devil" + i + ".gif"));
        // The colour key is set once after loading and makes pixels of (254, 254, 254)
        // transparent.
        ia.SetColorKey(Color.FromArgb(254, 254, 254), Color.FromArgb(254, 254, 254));
    }

    public override void draw(Graphics g) {
        if (!hidden)
            g.DrawImage(image[frame], new Rectangle(position.X, position.Y, image[frame].Width, image[frame].Height),
            0, 0, image[frame].Width, image[frame].Height, GraphicsUnit.Pixel, Devil.ia);
    }
    public override BitArray update() {
        BitArray action = base.update();
        if (dev1) {
            // Only differences between these millisecond readings are used, so the subtracted
            // offset doesn't affect timing.
            devtime1 = (DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond;
            // t1, the wait before appearing, falls between 8000 and 16000 ms. t4, the time until
            // leaving, adds another 3000 to 5000 ms; both are measured from devtime1.
            t1 = 8000 + (int)(Random.NextDouble() * 8000f);
            t4 = t1 + (3000 + (int)(Random.NextDouble() * 2000f));
            dev1 = false;
            dev2 = true;
        }
        if (dev2)
            if ((DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond - devtime1 > t1) {
                devtime2 = (DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond;
                t2 = 2000 + (int)(Random.NextDouble() * 1000f);
                show();
                // Past X 200 it walks left; otherwise it walks right.
                if (position.X > 200)
                    Velocity = left;
                else
                    Velocity = right;
                dev2 = false;
                dev3 = true;
            }
        if (dev3)
            if ((DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond - devtime2 > t2) {
                if (velocity.X > 0)
                    Velocity = left;
                else
                    Velocity = right;
                devtime3 = (DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond;
                t3 = 1000 + (int)(Random.NextDouble() * 1000f);
                dev3 = false;
                dev4 = true;
            }
        if (dev4)
            if ((DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond - devtime3 > t3) {
                dev4 = false;
                dev3 = true;
            }
        // After t4 all phases stop, and the devil keeps its last velocity until it is past X 220
        // or left of -50. There it halts, hides and rearms dev1.
        if ((DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond - devtime1 > t4) {
            dev2 = false;
            dev3 = false;
            dev4 = false;
            if (position.X > 220 | position.X < -50) {
                Velocity = stop;
                hide();
                dev1 = true;
            }
        }
        return action;
    }
}

using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;

/// <summary>
/// A pin of the rack. jump, set by GameCanvas's timer, starts a short hop that ends where it
/// began.
/// </summary>
public class Pin : Sprite {
    private const int HOP = 4;
    public static Image[] image;
    public static ImageAttributes ia = new ImageAttributes();
    public int pinNumber;
    public bool jump, isJumping;
    private int hop;

    /// <summary>
    /// BA_NONE keeps a knocked pin where BowlVector parks it. The pin's number is its rack spot,
    /// which is its index in GameCanvas's pins.
    /// </summary>
    public Pin(Control comp, Point pos, int z)
        : base(comp, image, 0, 1, 0, pos, new Point(0, 0), z, BA_NONE) {
        pinNumber = Array.IndexOf(new Point[] { GameCanvas.p0, GameCanvas.p1, GameCanvas.p2, GameCanvas.p3,
            GameCanvas.p4, GameCanvas.p5, GameCanvas.p6, GameCanvas.p7, GameCanvas.p8, GameCanvas.p9 }, pos);
    }

    public static void initResources() {
        Assembly asm = Assembly.GetExecutingAssembly();
        image = new Image[1];
        for (int i = 0; i < 1; i++) {
            image[i] = new Bitmap(asm.GetManifestResourceStream("pin.gif"));
            ia.SetColorKey(Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255));
        }
    }

    public override void draw(Graphics g) {
        if (!hidden)
            g.DrawImage(image[frame], new Rectangle(position.X, position.Y, image[frame].Width, image[frame].Height),
            0, 0, image[frame].Width, image[frame].Height, GraphicsUnit.Pixel, Pin.ia);
    }

    /// <summary>
    /// The hop rises 3 px for HOP updates and falls as far, so the pin lands where it took off:
    /// a knocked pin that jumps stays parked.
    /// </summary>
    public override BitArray update() {
        if (jump) {
            jump = false;
            isJumping = true;
            hop = 0;
            if (GameCanvas.sound)
                GameCanvas.boing.Play();
        }
        if (isJumping)
            Velocity = new Point(0, hop++ < HOP ? -3 : 3);
        BitArray action = base.update();
        if (isJumping && hop == 2 * HOP) {
            isJumping = false;
            Velocity = new Point(0, 0);
        }
        return action;
    }
}

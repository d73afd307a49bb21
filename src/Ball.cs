/*
 * Moves a ball sprite up the lane and shrinks its drawn size as it climbs. Each update may turn it
 * toward a gutter, either because the devil flagged it through the static sendtogutter or because
 * it crossed a gutter line. Near the top it hides, returns to ballpos and asks its BowlVector to
 * score, then clears the shared collision flags.
 */
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

public class Ball : Sprite {
    public const int SA_ADDEGGLEFT0 = 5;
    public const int SA_ADDEGGLEFT1 = 6;
    public static ImageAttributes ia = new ImageAttributes();
    private long time;
    public bool newRunner, newRunner2;
    public bool spin, played, gutterplayed, gutter, hit, reset, delay, delay2;
    internal BlueDot bluedot;
    private int bluedotx;
    internal BowlVector bowlVector;
    public static bool rolling, sendtogutter;
    public static Image[] image;
    public static int startPoint, size;
    public Point curve;
    public static Point sendLeft = new Point(-6, -4), sendRight = new Point(6, -4), gutterLeft = new Point(-2, -6),
        gutterRight = new Point(2, -6), stop, ballpos = new Point(100, 220);
    internal Pin[] pins;
    internal Devil devil;

    /// <summary>
    /// A frameDelay of 1 advances the animation frame on every update; 0 makes incFrame skip, which
    /// freezes the ball's frame.
    /// </summary>
    public virtual bool Spin {
        set {
            if ( value )
                frameDelay = 1;
            else
                frameDelay = 0;
        }
    }
    public virtual int BallSize {
        set {
            size = value;
        }
    }

    public Ball(Control comp, BowlVector bv)
        : base(comp, image, 0, 1, 0, new Point(100, 160), new Point(0, 0), 20, BA_WRAP) {
        bowlVector = bv;
    }

    /// <summary>
    /// Starts hidden and uses BA_DIE, so leaving the control's bounds makes the sprite report
    /// SA_KILL.
    /// </summary>
    public Ball(Control comp, BlueDot bd, Pin[] p, BowlVector bv, Devil dev)
        : base(comp, image, 0, 1, 2, new Point(105, 190), new Point(0, 0), 20, BA_DIE) {
        bluedot = bd;
        pins = p;
        bowlVector = bv;
        devil = dev;
        bluedotx = bluedot.getPosition().X;
        hide();
    }

    /// <summary>
    /// The colour key makes pure white pixels transparent.
    /// </summary>
    public static void initResources() {
        // Must run before any Ball is built, because the constructors pass the static image array
        // to Sprite, which reads the first image's size.
        Assembly asm = Assembly.GetExecutingAssembly();
        image = new Image[4];
        for (int i = 0; i < 4; i++) {
            image[i] = new Bitmap(asm.GetManifestResourceStream("blueball" + i + ".gif"));
            ia.SetColorKey(Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255));
        }
    }

    public override void draw(Graphics g) {
        if (!hidden) {
            // Each time the ball rises above startPoint, the threshold moves 6 pixels up and the
            // drawn size drops by one. For example, startPoint 200 and size 30 give 29 at Y 199,
            // and 28 once Y falls below 194.
            if (position.Y < startPoint) {
                startPoint -= 6;
                size--;
            }
            g.DrawImage(image[frame], new Rectangle(position.X, position.Y, size, size), 0, 0, image[frame].Width, image[frame].Height, GraphicsUnit.Pixel, ia);
        }
    }

    public override BitArray update() {
       BitArray action = base.update();
       // Pin collisions in BowlVector only count once the ball is above Y 130.
       if (position.Y < 130)
            BowlVector.collide = true;

        if (sendtogutter) {
            // The diversion follows the devil's horizontal direction, and only while the ball is
            // between X 20 and 180; the flag is cleared either way, so it acts once.
            if (position.X > 20 & position.X < 180) {
               if (devil.velocity.X < 0)
                    Velocity = sendLeft;
                else
                    Velocity = sendRight;
            }
            sendtogutter = false;
        }
        if (position.Y < 10) {
            hide();
            setPosition(ballpos);
            Velocity = stop;
            BowlVector.gutter = false;
            gutter = false;
            bowlVector.setScore();
            BowlVector.collide = false;
            BowlVector.devilhit = false;
        }
        // The | binds tighter than &&, so this reads !gutter && (X < 75 or X > 145). Example: at X
        // 150 the left line is -78 + 100 = 22, so reaching Y 22 or less turns the ball to
        // gutterLeft.
        if (!gutter && position.X < 75 | position.X > 145) {
            int gutterRightA = 65 - position.X * 2 / 3;
            if (position.Y <= gutterRightA) {
                if (GameCanvas.sound)
                    GameCanvas.gutterball.Play();
                Velocity = gutterRight;
                BowlVector.gutter = true;
                gutter = true;
            }
            int gutterLeftA = -78 - position.X * -2 / 3;
            if (position.Y <= gutterLeftA) {
                if (GameCanvas.sound)
                    GameCanvas.gutterball.Play();
                Velocity = gutterLeft;
                BowlVector.gutter = true;
                gutter = true;
            }
        }
        return action;
    }
}

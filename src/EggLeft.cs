using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

//=========================================================
// class EggLeft
// 
//
public class EggLeft :Sprite
{
	/// <summary>
	/// Constant SA_ADDMONEYBAG
	/// </summary>
	public const int SA_ADDMONEYBAG = 9;
	/// <summary>
	/// Holds the colour key that initResources sets.
	/// </summary>
	public static ImageAttributes ia = new ImageAttributes();
	public static Image[] image;
	public static bool newLevel;
	public static Point stop;

 /// <summary>
	/// Class Constructor
	/// </summary>
	public EggLeft(Control comp): base(comp,image,0,1,0,new Point(70,5),new Point(0,-3),35,BA_DIE)
	{
	}
	
	/// <summary>
	/// Class Constructor
	/// </summary>
	public EggLeft(Control comp, Point pos, Point vel, int z): base(comp,image,0,1,2,pos,vel,z,BA_NONE)
	{
		// Created hidden with velocity vel; it appears only once other code shows it.
		hide();
	}
	
	/// <summary>
	/// Class Statics
	/// </summary>
	//mysprites must be loaded in a method in order to have
	//the proper assembly when locating the resources
	public static void initResources()
	{
		//create the eight bitmaps needed for the egg object
		
		Assembly asm = Assembly.GetExecutingAssembly();
		// The sprite reads image[frame], so the frame index must stay below 8.
		image = new Image[8];
		
		for (int i = 0; i < 8; i++)
			image[i] = new Bitmap(asm.GetManifestResourceStream("eggleft" + i + ".gif"));
		// Pure white maps to transparent when drawn with these attributes.
		ia.SetColorKey(Color.FromArgb(255,255,255),Color.FromArgb(255,255,255));
	}

	public override void draw(Graphics g)
	{
		
		if(!hidden)
			g.DrawImage(image[frame], new Rectangle(position.X, position.Y,
							image[frame].Width, image[frame].Height), 
							0, 0, image[frame].Width, image[frame].Height, GraphicsUnit.Pixel, ia);
	}

	/// <summary>
	/// Additional Methods
	/// </summary>
	public override BitArray update()
	{
		
		BitArray notifications = base.update();

		// Once the egg has risen past y = -15 it is hidden and given the shared stop velocity so
		// it no longer moves off screen.
		if (position.Y < -15)
		{	
			hide();
			Velocity = stop;
		}

		return notifications;
	}
}

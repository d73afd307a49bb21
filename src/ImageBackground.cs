using System.Drawing;
using System.Windows.Forms;

//=========================================================
// class ImageBackground 
//
//
public class ImageBackground :Background
{
	/// <summary>
	/// Instance Variable Properties
	/// </summary>
	protected internal Image image;
	//retrieves the variable off screen
	public virtual Image Image
	{
		get
		{
			return image;
		}
		
		set
		{
			image = value;
		}
		
	}

 /// <summary>
	/// Class Constructor
	/// </summary>
	public ImageBackground (Control comp, Image img) : base(comp)
	{
		image = img;
	}
	
	public override void draw(Graphics g)
	{
		// Always draws a fixed 240x260 area at the origin, whatever the image size.
		g.DrawImage(image,new Rectangle(0,0,240,260),new Rectangle(0,0,240,260),GraphicsUnit.Pixel);
	}

}

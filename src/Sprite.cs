/*
 * Base for every moving picture on the canvas, holding an image strip, a position rectangle, a
 * velocity and a bounds policy. update advances the animation, moves the sprite by its velocity,
 * applies the bounds policy and returns a BitArray of SA_ flags that SpriteVector.update acts on.
 * Collisions use the collision rectangle, which mirrors the position unless setCollision is
 * overridden.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

public class Sprite{
    public const int SA_KILL = 0;
    public const int SA_RESTOREPOS = 1;
    public const int SA_ADDSPRITE = 2;
    
    /// <summary>
    /// These are the bounds policies used by update. BA_STOP clamps the sprite and zeroes its
    /// velocity, BA_WRAP makes it reappear on the far side, BA_BOUNCE clamps it and reverses its
    /// velocity, BA_DIE asks for its removal, and BA_NONE leaves it unconstrained.
    /// </summary>
    public const int BA_STOP = 0;
  public const int BA_WRAP = 1;
  public const int BA_BOUNCE = 2;
  public const int BA_DIE = 3;
  public const int BA_NONE = 4;
    
    protected internal Control component;
    protected internal Image[] image;
    protected internal int frame;
  protected internal int frameInc;
    protected internal int frameDelay;
    protected internal int frameTrigger;
    protected internal Rectangle position;
    protected internal Rectangle collision;
    protected internal int zOrder;
    
    protected internal Point velocity;
    protected internal Rectangle bounds;
    protected internal int boundsAction;
    
    protected internal bool hidden;

  public Sprite(Control comp, Image[] img, int frame, int frameInc, int frameDelay, Point pos, Point vel, int z, int boundsAction)
  {
    component = comp;
    image = img;
    this.frame = frame;
    this.frameInc = frameInc;
    this.frameDelay = frameDelay;
    frameTrigger = frameDelay;
    // img must be non-empty and frame must be a valid index, since the starting size comes from
    // that image.
    setPosition(new Rectangle(pos, img[frame].Size));
    velocity = vel;
    zOrder = z;
    // Bounds are fixed to the control's size at construction; set Bounds to change them.
    bounds = new Rectangle(new Point(0, 0), comp.Size);
    this.boundsAction = boundsAction;
  }

  public virtual Image[] Image
  {
    get{
            return image;
        }
    set{
      image = value;
    }
  }

  public virtual int FrameInc
  {
    get{
      return frameInc;
    }
    set{
      frameInc = value;
    }
  }
  public virtual int Frame {
            get {
                return frame;
            }
        }
    
  public Rectangle getPosition()
  {
    return position;
  }
  
  /// <summary>
  /// Going through these setters keeps collision in step with position; direct writes to the field
  /// don't update it.
  /// </summary>
  private void setPosition(Rectangle pos)
  {
    position = pos;
    setCollision();
  }
  
  public void setPosition(Point pos)
  {
    position.Location = pos;
    setCollision();
  }
  
    protected internal virtual Rectangle Collision {
        get {
            return collision;
        }
    }
    public virtual int ZOrder {
        get {
            return zOrder;
        }
    }
    public virtual Point Velocity {
        get {
            return velocity;
        }
        set {
            velocity = value;
        }
    }
    public virtual Rectangle Bounds {
        get {
            return bounds;
        }
        set {
            bounds = value;
        }
    }
  
  /// <summary>
  /// A frameDelay of 0 disables animation. Otherwise, every frameDelay calls the frame steps by
  /// frameInc and wraps both ways: with four images, frame 3 plus a step of 1 gives 0, and a step
  /// of -1 from 0 gives 3.
  /// </summary>
  protected internal virtual void incFrame(){
    if ( frameDelay > 0 )
      if ( --frameTrigger <= 0 ){
        frameTrigger = frameDelay;
        frame += frameInc;
        if ( frame >= image.Length )
          frame = 0;
        else if ( frame < 0 )
          frame = image.Length - 1;
      }
  }
  
  protected internal virtual void setCollision(){
    collision = position;
  }

    public virtual void show(){
      hidden = false;
  }

    public virtual void hide(){
        hidden = true;
    }

    internal virtual bool isPointInside(Point pt){
      return position.Contains(pt.X, pt.Y);
    }
    
  /// <summary>
  /// Ten action bits are allocated; this method only ever sets SA_KILL.
  /// </summary>
  public virtual BitArray update(){
    BitArray action = new BitArray(10);
    
    incFrame();
    Point newXY = position.Location;
    newXY.Offset(velocity.X, velocity.Y);
    
    if ( boundsAction == BA_WRAP ){
      // Wrapping waits until the sprite is wholly past an edge, then places it just beyond the
      // opposite one.
      if ( (newXY.X + position.Width) < bounds.X )
        newXY.X = bounds.X + bounds.Width;
      else if ( newXY.X > bounds.X + bounds.Width )
        newXY.X = bounds.X - position.Width;

      if ( (newXY.Y + position.Height) < bounds.Y  )
        newXY.Y = bounds.Y + bounds.Height;
      else if ( newXY.Y > bounds.Y + bounds.Height )
        newXY.Y = bounds.Y - position.Height;
    }else if ( boundsAction != BA_NONE ){
      if ( boundsAction == BA_BOUNCE ){
        bool bounced = false;
        Point newV = velocity;
        // Example: with bounds X at 0, a sprite at X 3 moving at -10 lands at -7, is clamped to 0,
        // and then moves at +10.
        if ( newXY.X < bounds.X ){
          bounced = true;
          newXY.X = bounds.X;
          newV.X = -newV.X;
        }else if ( newXY.X + position.Width > bounds.X + bounds.Width ){
          bounced = true;
          newXY.X = bounds.X + bounds.Width - position.Width;
          newV.X = -newV.X;
        }
        if ( newXY.Y < bounds.Y ){
          bounced = true;
          newXY.Y = bounds.Y;
          newV.Y = -newV.Y;
        }else if ( newXY.Y + position.Height > bounds.Y + bounds.Height ){
          bounced = true;
          newXY.Y = bounds.Y + bounds.Height - position.Height;
          newV.Y = -newV.Y;
        }
        if ( bounced )
          Velocity = newV;
      }else if ( boundsAction == BA_DIE ){
        // A sprite that leaves the bounds entirely reports SA_KILL, and the method returns before
        // moving it, so it keeps its previous position.
        if ( (newXY.X + position.Width) < bounds.X || newXY.X > bounds.X + bounds.Width 
          || (newXY.Y + position.Height) < bounds.Y || newXY.Y > bounds.Y + bounds.Height ){
          action.Set(SA_KILL, true);
          return action;
        }
      }else{
        // Any other policy clamps the sprite inside the bounds and zeroes the whole velocity when
        // either axis hits an edge.
        if ( newXY.X < bounds.X || newXY.X > bounds.X+bounds.Width - position.Width ){
          newXY.X = Math.Max(bounds.X, Math.Min(newXY.X, bounds.X+bounds.Width - position.Width));
          Velocity = new Point(0, 0);
        }
        if ( newXY.Y < bounds.Y || newXY.Y > bounds.Y + bounds.Height - position.Height ){
          newXY.Y = Math.Max(bounds.Y, Math.Min(newXY.Y, bounds.Y+bounds.Height - position.Height));
          Velocity = new Point(0, 0);
        }
      }
    }
    
    setPosition(newXY);

    return action;
  }
  
  public virtual void draw(Graphics g){
    if ( !hidden )
      g.DrawImage(image[frame], position.X, position.Y);
  }
  
  protected internal virtual Sprite addSprite(BitArray action){
    return null;
  }

  /// <summary>
  /// hidden isn't checked, so hidden sprites still report overlaps; callers filter them where
  /// needed.
  /// </summary>
  protected internal virtual bool testCollision(Sprite test){
    if ( test != this )
      return collision.IntersectsWith(test.Collision);
    else
      return false;
  }
}

/*
 * Keeps sprites over a background in a list ordered by ascending ZOrder, drawn in that order so
 * higher Z paints on top. update walks the list once per tick. Each sprite moves, then the add,
 * restore and kill flags it returns are handled, and it is tested against the others. collision
 * decides what a contact does, and subclasses such as BowlVector replace it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

public class SpriteVector : ArrayList {
    protected internal Background background;

    public virtual Background Background {
        get {
            return background;
        }
        set {
            background = value;
        }
    }

    public SpriteVector(Background back)
        : base(50) {
        background = back;
    }


    public virtual Point getEmptyPosition(Size sSize){
          Rectangle b = new Rectangle(0, 0, sSize.Width, sSize.Height);
          Random r;
          r = new Random((int)((DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond));

          bool found = false;
          int attempts = 0;
          // Up to 50 random spots in X 60 to 179 and Y 30 to 259 are tried. If all of them overlap
          // a sprite, the last tried spot is returned anyway.
          while ( !found && attempts++ < 50 ){
              b.X = Math.Abs(r.Next() % 120) + 60;
              b.Y = Math.Abs(r.Next() % 230) + 30;
              
              bool match = false;
              for (int i = 0; i < Count; i++)
              {
                  Rectangle pos = ((Sprite)this[i]).getPosition();
                  if (b.IntersectsWith(pos))
                  {
                      match = true;
                      break;
                 }
             }
             found = !match;
         }
         return new Point(b.X, b.Y);
      }
  
      internal virtual Sprite isPointInside(Point pt) {
          // Searches from the end so that the topmost sprite wins.
          for (int i = Count - 1; i >= 0; i--) {
              Sprite test = (Sprite)this[i];
              if (test.isPointInside(pt))
                  return test;
          }

          return null;
      }

    public virtual void update() {
        for (int i = 0; i < Count; ) {
            Sprite s = (Sprite)this[i];
            Rectangle rectTmp = s.position;
            BitArray action = s.update();
            if (action.Get(Sprite.SA_ADDSPRITE)) {
                Sprite newSprite = s.addSprite(action);
                if (newSprite != null) {
                    int newSpriteIdx = add(newSprite);
                    // An insertion at or before i shifts the current sprite up one slot, so i is
                    // moved to follow it.
                    if (newSpriteIdx >= 0 && newSpriteIdx <= i) ++i;
                }
            }
            if (action.Get(Sprite.SA_RESTOREPOS)) {
                s.position = rectTmp;
            }
            if (action.Get(Sprite.SA_KILL)) {
                // i isn't advanced, because the removal moves the next sprite into slot i.
                RemoveAt(i);
                continue;
            }

            // Only the first overlapping sprite in list order is handled each tick.
            int iHit = testCollision(s);
            if (iHit >= 0 && collision(i, iHit))
                s.position = rectTmp;
            i++;
        }
    }

    public virtual void draw(Graphics g) {
        background.draw(g);
        for (int i = 0; i < Count; i++) {
            Sprite s = (Sprite)this[i];
            s.draw(g);
        }
    }

    public virtual int add(Sprite s) {
        int iFirst = 0;
        int iLast = Count;
        int iMiddle = 0;

        int newZ = s.ZOrder;
        int curZ = newZ + 1;

        // Binary search on ZOrder, where an equal Z inserts after the match. Example: adding 25 to
        // the Zs 20, 25, 35 stops at index 1 and inserts at 2. An empty list inserts at 0.
        while (iLast > iFirst) {
            iMiddle = (iFirst + iLast) / 2;
            curZ = ((Sprite)this[iMiddle]).ZOrder;
            if (newZ < curZ)
                iLast = iMiddle;
            else
                iFirst = iMiddle + 1;
            if (newZ == curZ)
                break;
        }

        if (newZ >= curZ)
            iMiddle++;

        this.Insert(iMiddle, s);
        return iMiddle;
    }

    protected internal virtual int testCollision(Sprite test) {
        for (int i = 0; i < Count; i++) {
            Sprite s = (Sprite)this[i];
            if (s == test)
                continue;
            if (test.testCollision(s))
                return i;
        }
        return -1;
    }

    protected internal virtual bool collision(int i, int iHit) {
        Sprite s0 = (Sprite)this[i];
        Sprite s1 = (Sprite)this[iHit];
        Point v = s0.Velocity;
        // The default response swaps the two velocities and returns true, so update restores the
        // mover's position.
        s0.Velocity = s1.Velocity;
        s1.Velocity = v;
        return true;
    }
}

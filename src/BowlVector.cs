/*
 * Holds the lane's ten egg sprites and turns ball contacts into fallen pins and frame scores. Its
 * collision override, called from SpriteVector.update, sends the ball toward a gutter on its first
 * contact with the devil. For each pin the ball touches, it hides the pin and launches a matching
 * egg. Ball.update calls setScore when a roll ends; setScore counts hidden pins, stores the throw
 * in the canvas's frameScores grid and calls scoreGame, which recomputes the running totals.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public class BowlVector : SpriteVector{
    private GameCanvas component;
    private bool delay, delay2, newRunner, newRunner2;
    private long time;
    private Ball myBall;
    private BlueDot bluedot;
    private Pin[] pins;
    /// <summary>
    /// These flags are shared: collide enables pin checks, gutter blocks them, devilhit limits the
    /// devil to one diversion per roll, and hit marks that a pin has been struck.
    /// </summary>
    public static bool hit, gutter, collide, devilhit;
    public static int throwNumber, theScore;
    /// <summary>
    /// stop is never assigned, so it holds the default (0, 0) and gives a still velocity.
    /// </summary>
    public static Point upleft = new Point(-4, -6), upright = new Point(4, -6), stop, offLane = new Point(-100, -100);
    /// <summary>
    /// Point is a value type, so these copy GameCanvas.p0 to p9 once when this type initialises;
    /// later changes there don't reach them.
    /// </summary>
    public static Point egg0 = GameCanvas.p0, egg1 = GameCanvas.p1, egg2 = GameCanvas.p2, egg3 = GameCanvas.p3, egg4 = GameCanvas.p4,
        egg5 = GameCanvas.p5, egg6 = GameCanvas.p6, egg7 = GameCanvas.p7, egg8 = GameCanvas.p8, egg9 = GameCanvas.p9;
    internal EggLeft eggLeft0;
    internal EggRight eggRight1;
    internal EggLeft eggLeft2;
    internal EggRight eggRight3;
    internal EggLeft eggLeft4;
    internal EggRight eggRight5;
    internal EggLeft eggLeft6;
    internal EggRight eggRight7;
    internal EggLeft eggLeft8;
    internal EggRight eggRight9;
    internal Pin hitPin;

  public BowlVector(Background back, GameCanvas comp, Pin[] p, BlueDot bd) : base(back) {
      component = comp;
      pins = p;
      bluedot = bd;

      // Each egg is built at one of the egg points with no motion; collision later moves it to its
      // own point and gives it an upward velocity.
      eggLeft0 = new EggLeft(component, egg0, stop, 35);
      eggRight1 = new EggRight(component, egg1, stop, 36);
      eggLeft2 = new EggLeft(component, egg2, stop, 37);
      eggRight3 = new EggRight(component, egg3, stop, 38);
      eggLeft4 = new EggLeft(component, egg4, stop, 37);
      eggRight5 = new EggRight(component, egg5, stop, 36);
      eggLeft6 = new EggLeft(component, egg6, stop, 35);
      eggRight7 = new EggRight(component, egg7, stop, 35);
      eggLeft8 = new EggLeft(component, egg8, stop, 36);
      eggRight9 = new EggRight(component, egg8, stop, 35);

      this.add(eggLeft0);
      this.add(eggRight1);
      this.add(eggLeft2);
      this.add(eggRight3);
      this.add(eggLeft4);
      this.add(eggRight5);
      this.add(eggLeft6);
      this.add(eggRight7);
      this.add(eggLeft8);
      this.add(eggRight9);
  }

  /// <summary>
  /// Pins are hidden when struck and none are shown again here, so totalPins counts every pin down
  /// when the roll ends. On a second throw that includes the first ball's pins, which is why the
  /// throw-2 branches subtract column 0.
  /// </summary>
  public virtual void setScore(){
     int totalPins = 0;
           
     for ( int i = 0; i < 10; i++ )
           if ( pins[i].hidden )  totalPins++;

         // Ending the roll clears Ball.rolling and sets the blue dot moving right again at its
         // current speed.
         Ball.rolling = false;
         bluedot.Velocity = new Point(10 + bluedot.dotspeed, 0);
         // Branch order matters here. Full racks are tested before the generic throw-2 and throw-3
         // cases, and the tenth-frame strike checks come before the spare branch, so a second
         // strike there stores 10 rather than 10 minus the first ball.
         if (totalPins == 10 & throwNumber == 1){
            component.frameScores[GameCanvas.frameNumber-1,0] = totalPins;
            GameCanvas.strike = true;
            if(GameCanvas.sound)
               GameCanvas.playYeah = true;
            scoreGame();
            GameCanvas.newLevel = true;
         }else if (totalPins == 10 & throwNumber == 3){
            component.frameScores[GameCanvas.frameNumber-1,2] = totalPins;
            GameCanvas.strike = true;
            if(GameCanvas.sound)
               GameCanvas.playYeah = true;
            scoreGame();
            GameCanvas.newLevel = true;
         }else if (component.frameScores[9,0] == 10 && totalPins == 10 && throwNumber == 2 && GameCanvas.frameNumber == 10){
            component.frameScores[GameCanvas.frameNumber-1,1] = totalPins;
            GameCanvas.strike = true;
            if(GameCanvas.sound)
               GameCanvas.playYeah = true;
            scoreGame();
            GameCanvas.newLevel = true;
         }else if (component.frameScores[9,0] == 10 && totalPins < 10 && throwNumber == 2 && GameCanvas.frameNumber == 10){
            component.frameScores[GameCanvas.frameNumber-1,1] = totalPins;
            component.setText(component.frames[GameCanvas.frameNumber-1,1], ""+totalPins);
            scoreGame();
            GameCanvas.strikebonus = true;
            GameCanvas.newLevel = true;
         }else if (totalPins == 10 & throwNumber == 2){
            // Spare example: 7 on the first ball and all 10 down now stores 3 in column 1.
            component.frameScores[GameCanvas.frameNumber-1,1] = totalPins-component.frameScores[GameCanvas.frameNumber-1,0];
            GameCanvas.spare = true;
            if(GameCanvas.sound){
               GameCanvas.playYeah = true;
            }
            scoreGame();
            GameCanvas.newLevel = true;
         }else if (throwNumber == 3){
            component.frameScores[GameCanvas.frameNumber-1,2] = totalPins;
            component.setText(component.frames[GameCanvas.frameNumber-1,2], ""+totalPins);
            scoreGame();
            GameCanvas.newLevel = true;
         }else if (throwNumber == 2){
            // Example: 7 down after the first ball and 9 now stores 2.
            totalPins -= component.frameScores[GameCanvas.frameNumber-1,0];
            component.frameScores[GameCanvas.frameNumber-1,1] = totalPins;
            component.setText(component.frames[GameCanvas.frameNumber-1,1], ""+totalPins);
            scoreGame();
            GameCanvas.newLevel = true;
         }else{
            component.frameScores[GameCanvas.frameNumber-1, throwNumber-1] = totalPins;
            component.setText(component.frames[GameCanvas.frameNumber-1, throwNumber-1], ""+totalPins);
         }
     }
     
     /// <summary>
     /// Rebuilds the whole running total on each call, from frame 0 up to the current frame, and
     /// writes each frame's cumulative score to frameTotal. Once frameNumber is 10, every frame's
     /// sum includes column 2.
     /// </summary>
     public virtual void scoreGame(){
        theScore = 0;
        int current_frame_score = 0;
        for(int i = 0; i < GameCanvas.frameNumber; i++){
           if(GameCanvas.frameNumber == 10)
              current_frame_score = component.frameScores[i,0]+component.frameScores[i,1]+component.frameScores[i,2];
           else
              current_frame_score = component.frameScores[i,0]+component.frameScores[i,1];
           // Strike bonuses read ahead. Two strikes followed by a 6 give frame 0 a score of 10 +
           // 10 + 6 = 26; a strike followed by 3 and 4 gives 10 + 3 + 4 = 17.
           if(component.frameScores[i,0] == 10){
              theScore += current_frame_score;
              //if strike, check next two balls
              if(component.frameScores[i+2,0] > 0 && component.frameScores[i+1,0] == 10)
                 theScore += component.frameScores[i+2,0]+component.frameScores[i+1,0];
              else if(component.frameScores[i+1,0] == 10 && component.frameScores[i+1,1] > 0)
                 theScore += component.frameScores[i+1,0]+component.frameScores[i+1,1];
              else if(component.frameScores[i+1,0] == 10)
                 theScore += component.frameScores[i+1,0];
              else
                 theScore += component.frameScores[i+1,0]+component.frameScores[i+1,1];
           }else if(current_frame_score == 10){
              // A spare adds the next frame's first ball: 7 and 3 followed by 5 gives 15.
              theScore += current_frame_score + component.frameScores[i+1,0];
           }else{
              theScore += current_frame_score;
           }
           // Totals are written as text for every frame on each call, so earlier cells are
           // refreshed too.
           component.setText(component.frameTotal[i], ""+theScore);
        }
     }
     
     /// <summary>
     /// Returns false in every path, so SpriteVector.update never restores positions after these
     /// contacts and the base velocity swap is skipped. The type tests compare FullName with bare
     /// class names, which matches only while Devil, Ball and Pin sit outside any namespace.
     /// </summary>
     protected internal override bool collision(int i, int iHit){
        if(collide){
           Sprite s0 = (Sprite)this[i];
           Sprite s1 = (Sprite)this[iHit];
           // s0 is the sprite being updated and s1 is the first one it overlaps. A hidden devil
           // has to be filtered here because Sprite.testCollision doesn't look at hidden.
           if(!devilhit && !s0.hidden && s0.GetType().FullName.Equals("Devil")
              && s1.GetType().FullName.Equals("Ball")){
              if(GameCanvas.sound)
                 GameCanvas.cackle.Play();
              Ball.sendtogutter = true;
              devilhit = true;
           }
           // Pin contacts stop counting once the ball is in a gutter.
           if(!gutter && s0.GetType().FullName.Equals("Pin") && s1.GetType().FullName.Equals("Ball")){
              // Once hit is set, later pin contacts skip the sound.
              if(!hit && GameCanvas.sound)
                 GameCanvas.hitSnd.Play();
            hitPin = (Pin)s0;
            // Each struck pin is hidden, moved to offLane, and launches its egg. Even pins use
            // left eggs, odd pins right eggs. Some pins also topple neighbours: 1 takes 0; 3 takes
            // 2, 1 and 0; 4 takes 5 and 6.
            switch(hitPin.pinNumber){
              case 0:
              pins[0].hide();
             pins[0].setPosition(offLane);
            eggLeft0.setPosition(egg0);
            eggLeft0.Velocity = upleft;
            eggLeft0.show();
              hit = true;
              break;
              case 1:
              pins[1].hide();
             pins[1].setPosition(offLane);
           eggRight1.setPosition(egg1);
            eggRight1.Velocity = upright;
            eggRight1.show();
              hit = true;
              // A neighbour falls only if it is still standing and not jumping, so its egg isn't
              // launched a second time.
              if(!pins[0].isJumping && !pins[0].hidden){
                 pins[0].hide();
             pins[0].setPosition(offLane);
            eggLeft0.setPosition(egg0);
            eggLeft0.Velocity = upleft;
            eggLeft0.show();
              }
              break;
              case 2:
              pins[2].hide();
             pins[2].setPosition(offLane);
            eggLeft2.setPosition(egg2);
            eggLeft2.Velocity = upleft;
            eggLeft2.show();
            hit = true;
              break;
              case 3:
              pins[3].hide();
             pins[3].setPosition(offLane);
           eggRight3.setPosition(egg3);
            eggRight3.Velocity = upright;
            eggRight3.show();
              hit = true;
              if(!pins[2].isJumping && !pins[2].hidden){
                 pins[2].hide();
             pins[2].setPosition(offLane);
            eggLeft2.setPosition(egg2);
            eggLeft2.Velocity = upleft;
            eggLeft2.show();
              }
              if(!pins[1].isJumping && !pins[1].hidden){
                 pins[1].hide();
             pins[1].setPosition(offLane);
            eggRight1.setPosition(egg1);
            eggRight1.Velocity = upright;
            eggRight1.show();
              }
              if(!pins[0].isJumping && !pins[0].hidden){
                 pins[0].hide();
             pins[0].setPosition(offLane);
            eggLeft0.setPosition(egg0);
            eggLeft0.Velocity = upleft;
            eggLeft0.show();
              }
              break;
              case 4:
              pins[4].hide();
             pins[4].setPosition(offLane);
            eggLeft4.setPosition(egg4);
            eggLeft4.Velocity = upleft;
            eggLeft4.show();
              hit = true;
              if(!pins[5].isJumping && !pins[5].hidden){
                 pins[5].hide();
             pins[5].setPosition(offLane);
           eggRight5.setPosition(egg5);
            eggRight5.Velocity = upright;
            eggRight5.show();
              }
              if(!pins[6].isJumping && !pins[6].hidden){
                 pins[6].hide();
             pins[6].setPosition(offLane);
            eggLeft6.setPosition(egg6);
            eggLeft6.Velocity = upleft;
            eggLeft6.show();
              }
              break;
              case 5:
              pins[5].hide();
             pins[5].setPosition(offLane);
           eggRight5.setPosition(egg5);
            eggRight5.Velocity = upright;
            eggRight5.show();
              hit = true;
              break;
              case 6:
              pins[6].hide();
             pins[6].setPosition(offLane);
            eggLeft6.setPosition(egg6);
            eggLeft6.Velocity = upleft;
            eggLeft6.show();
              hit = true;
              break;
              case 7:
              pins[7].hide();
             pins[7].setPosition(offLane);
           eggRight7.setPosition(egg7);
            eggRight7.Velocity = upright;
            eggRight7.show();
              hit = true;
              break;
              case 8:
              pins[8].hide();
             pins[8].setPosition(offLane);
            eggLeft8.setPosition(egg8);
            eggLeft8.Velocity = upleft;
            eggLeft8.show();
              hit = true;
              break;
              case 9:
              pins[9].hide();
             pins[9].setPosition(offLane);
           eggRight9.setPosition(egg9);
            eggRight9.Velocity = upright;
            eggRight9.show();
           hit = true;
           break;
           }
        }
     }
     return false;
  }
}

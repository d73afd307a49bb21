/*
 * A Windows Forms window that runs a bowling game. The constructor loads sounds, images and sprite
 * resources, reads the stored high score, shows the form and starts a background thread on Run.
 * Run builds the sprites through newGame, then loops about every 71 ms: it updates and draws the
 * BowlVector scene into an off-screen bitmap, overlays status text and copies the bitmap to the
 * window. Run and OnKeyDown coordinate through public static flags (newLevel, newLevel2,
 * newLevel3, jump1, jump2, strike, spare, gameover), with frameNumber and BowlVector.throwNumber
 * tracking progress. The high score is saved to a relative file at game end.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

//=========================================================
// class GameCanvas - This class serves as the canvas where the game canvas gets displayed
// This class extends Form. It instantiate most of the classes in this demo.
//
public class GameCanvas : Form
{
	private MainMenu MainMenu1;
	//instance variable declarations
	private Graphics g;
	/// <summary>
	/// Starts true; OnClosing clears it after stopping the thread and before calling
	/// Application.Exit.
	/// </summary>
	private bool running = true;
	private int x,y;

        /// <summary>
        /// Drawn on every pass while newLevel3 is set, centred at readyx.
        /// </summary>
        public const string readyString = "Get Ready!";

	/// <summary>
	/// Shared generator that Run uses for the delay before a pin jump and for which pin jumps.
	/// </summary>
	public static Random Random = new Random();

	/// <summary>
	/// Left clears it and Right sets it; the roll sound on launch plays only while it is true.
	/// </summary>
	public static bool sound;

	private bool soundFlag = false;
	/// <summary>
	/// newGame sets this, so Run shows the splash and measures the banner strings on its first
	/// pass, then clears it.
	/// </summary>
	private bool firstRun = false;

	/// <summary>
	/// While set during the reset wait, Run plays ohYeah once and clears it.
	/// </summary>
	public static bool playYeah;
	/// <summary>
	/// Makes the next pin jump wait exactly 1000 ms instead of the random 2000 to 3999 ms.
	/// </summary>
	bool firstJump = false;
		
	//components
	public Label[,] frames;
	/// <summary>
	/// Arrays are sized for 13 frames, but InitComponent creates labels only for indexes 0 to 9.
	/// </summary>
	public Label[] frameTotal;
	
	/// <summary>
	/// Throw scores per frame and throw, the same shape as frames; resetScore zeroes it on a
	/// restart.
	/// </summary>
	public int[,] frameScores;
	public int[] frameScoreTotal;
	
	//loads sound
	static public Sound hitSnd;
	/// <summary>
	/// Loaded from embedded resources in the constructor and public static, so other classes can
	/// play them.
	/// </summary>
	static public Sound ohYeah;
	static public Sound cackle;
	static public Sound ballSnd;
	static public Sound boing;
	static public Sound gutterball;
	/// <summary>
	/// A 240x320 bitmap on which each pass is composed through offGrfx; Run copies its top 240x260
	/// to the window at y 33, below the score strip.
	/// </summary>
	private Image offImage;
	private Image back;
	private Image splash;
	private Graphics offGrfx;
	/// <summary>
	/// Run loops only while the current thread is this one, so clearing it ends the loop.
	/// </summary>
	private Thread animate;
	//create objects
	private BowlVector bowlVector;
	private Ball ball;
	private BlueDot bd;
	private Devil devil;
	//the x coordinates for strings are calculated in this
	//demo to produce a centered effect for the string
	private int readyx;
	/// <summary>
	/// framex is recomputed whenever frameString changes; the other x values are fixed once on
	/// Run's first pass.
	/// </summary>
	private int framex;
	private int strikex;
	private int sparex;
	private int gameoverx;
	private int pushx;
	private int highx;
	private int soundonx;
	private int soundoffx;
	private Font scoreFont;
	private Font readyFont;
	private Font gameoverFont;
	private Font highscoreFont;
	private SolidBrush blackBrush = new SolidBrush(Color.Black);
	//direction objects
	public static Point stop;
	/// <summary>
	/// Launch velocity: straight up the lane, since y falls toward the pins.
	/// </summary>
	public static Point ballVel = new Point(0, -6);
	//pin scattering coordinates 
	public static Point p0 = new Point(84, 32), p1 = new Point(94, 42), p2 = new Point(104, 52), p3 = new Point(114, 62),
		p4 = new Point(124, 52), p5 = new Point(134, 42), p6 = new Point(144, 32), p7 = new Point(104, 32), p8 = new Point(114, 42), p9 = new Point(124, 32);
	/// <summary>
	/// One pin per rack point, pins[i] at pi; newGame creates them and shares the array with
	/// BowlVector and Ball.
	/// </summary>
	private Pin[] pins;

	public static int score;
	public static int lives;
	public static int level;
	public static int mines;
	public static int grenades;
	public static int bags;
	public static int safe;
	public static bool newLevel;
	public static bool newLevel2;
	public static bool newLevel3;
	public static bool strike;
	public static bool spare;
	public static bool jump1;
	public static bool jump2;
	public static bool sound1;
	public static bool sound2;
	private int delay = 83;
	/// <summary>
	/// Millisecond mark taken when a newLevel is handled; the reset and resume waits count from it.
	/// </summary>
	private long time;
	private long jumptime;
	private long soundtime;
	/// <summary>
	/// Set on every pass while frameNumber is 11; OnKeyDown then treats the launch keys as a
	/// restart.
	/// </summary>
	public static bool gameover;
	/// <summary>
	/// When set at the pin reset, the frame and throwNumber are kept, so the tenth frame gets
	/// another throw.
	/// </summary>
	public static bool strikebonus;
	public static bool sparebonus;

	/// <summary>
	/// -1 marks no stored score, so a finished game scoring 0 still beats it and gets saved.
	/// </summary>
	private int highScore = -1;
	public static string highName;

	/// <summary>
	/// Starts at 0; the first reset pass raises it to 1, and it reaches 11 after the tenth frame's
	/// reset, which is the game-over state.
	/// </summary>
	public static int frameNumber;

	public static string strikeString = "Strike!";
	public static string spareString = "Spare!";
	public static string soundOn = "Sound On";
	public static string soundOff = "Sound Off";

	/// <summary>
	/// Either "Frame n" or, before the tenth frame's third throw, "Bonus Throw".
	/// </summary>
	internal string frameString;
	internal string gameoverString;
	internal string pushbuttonString;
	internal string highscoreString;

	//score panel
	private ScorePanel scorePanel;

	private int resetDelay;
	private int resumeDelay;
	private int mytime3;
	/// <summary>
	/// Milliseconds after jumptime before the next pin jumps.
	/// </summary>
	int t;
	int s1;
	int s2;

	private Panel panel1;
	private Label label1;

	/// <summary>
	/// Class Constructor
	/// </summary>
	
	public GameCanvas ()
	{
		InitComponent();
		// Creates the window Graphics, the off-screen bitmap and the fonts that Run draws with, so
		// it must come before Start.
		InitBlock();
		// Only the array exists here; newGame fills it on the animation thread.
		pins = new Pin[10];

		//initialize canvas size
                Size = new Size(248, 295);

		Assembly asm = Assembly.GetExecutingAssembly();
		hitSnd = new Sound(asm.GetManifestResourceStream("spring-box.wav"));
		ohYeah = new Sound(asm.GetManifestResourceStream("oh-yeah.wav"));
		cackle = new Sound(asm.GetManifestResourceStream("cackle.wav"));
		boing = new Sound(asm.GetManifestResourceStream("boing.wav"));
		ballSnd = new Sound(asm.GetManifestResourceStream("roll.wav"));
		gutterball = new Sound(asm.GetManifestResourceStream("gut.wav"));

		splash = new Bitmap(asm.GetManifestResourceStream("splash2.jpg"));
		back   = new Bitmap(asm.GetManifestResourceStream("cualley7.gif"));
		
		// The sprite constructors pass their class's static image array to the base, so these
		// loads must come before newGame builds the sprites.
		Ball.initResources();
		Pin.initResources();
		Devil.initResources();
		EggLeft.initResources();
		EggRight.initResources();
		BlueDot.initResources();

		readHighScore();
		// The form is shown and painted first, so the splash that Run draws stays on top.
                this.Show();
		Application.DoEvents();
		Start();
	}
	
	/// <summary>
	/// Component Methods
	/// </summary>
    
	public virtual void Start()
	{
		// A second Start while a thread is set does nothing, so at most one Run thread is started
		// this way.
		if (animate == null)
		{
			animate = new Thread(new ThreadStart(Run));
			animate.Start();
		}
	}
	
	/// <summary>
	/// Clearing animate fails Run's while test on its next check, so the thread finishes its
	/// current pass and returns rather than being aborted.
	/// </summary>
	public virtual void Stop()
	{
		if  (animate != null)
			animate = null;
	}
    	
	/// <summary>
	/// Additional Methods
	/// </summary>
   
	public virtual void readHighScore()
	{
		// Reads one little-endian 32-bit integer from .eggbowl into highScore; every failure
		// returns quietly and leaves highScore as it was.
		FileStream fin;
		try
		{
		   // Relative path, so the file lives in whatever the working directory is. A missing or
		   // unreadable file leaves highScore at -1.
		   fin = new FileStream(".eggbowl", FileMode.Open, FileAccess.Read);
		} 
		catch (Exception e1)
		{
			return;
		}
		BinaryReader ois;
		try
		{
		   ois = new BinaryReader(fin);
		} 
		catch (IOException e2)
		{
			return;
		} 
		try 
		{
		   try
		   {
  		      // A file shorter than four bytes throws here, and the catch closes the reader before
  		      // returning.
  		      highScore = ois.ReadInt32();
		   }
		   catch (Exception e3)
		   {
			   ois.Close();
			   return;
		   }
		} 
		catch (IOException e4)
		{
			return;
		}
		try 
		{
  		    ois.Close();
		} 
		catch (IOException e5)
		{
		}
	}
	
	/// <summary>
	/// Writes highScore as four bytes at the start of .eggbowl, the layout readHighScore expects;
	/// OpenOrCreate writes from offset 0 without truncating, and failures return quietly.
	/// </summary>
	public virtual void writeHighScore()
	{
		FileStream fout;
		try
		{
		   fout = new FileStream(".eggbowl", FileMode.OpenOrCreate , FileAccess.Write);
		}
		catch (Exception e1)
		{
			return;
		}
		BinaryWriter oos;
		try
		{
		   oos = new BinaryWriter(fout);
		} 
		catch (IOException e2)
		{
			return;
		} 
		try 
		{
		   try
		   {
  		      oos.Write(highScore);
		   }
		   catch (Exception e3)
		   {
			   return;
		   }
		} 
		catch (IOException e4)
		{
			return;
		}
		try 
		{
  		   oos.Close();
		} 
		catch (IOException e5)
		{
		}
	
	}

	// The score labels belong to the window's thread, so a change from the animation thread is
	// handed to it.
	internal void setText(Label label, string text)
	{
		// BeginInvoke queues the change and returns at once, so the label updates on a later pass
		// of the window's message loop.
		if (label.InvokeRequired)
			label.BeginInvoke(new MethodInvoker(delegate { label.Text = text; }));
		else
			label.Text = text;
	}

	public virtual void resetScore()
	{
		// Clears the throws with the visible strip, so a new game's totals follow its own throws.
		Array.Clear(frameScores, 0, frameScores.Length);
		// Zeroes both throw boxes and the total of every frame, then the tenth frame's third box.
		for (int i = 0; i < 10; i++ )
			{
			for (int j = 0; j < 2; j++)
				{
				frames[i,j].Text = "0";
				}
			frameTotal[i].Text = "0";
			}
		frames[9,2].Text = "0";
	}

	/// <summary>
	/// Each pass runs in order: pin jump timing (jump1 then jump2), end-of-throw handling when
	/// newLevel is set, the reset wait (newLevel2), the ready wait (newLevel3), the sound banner,
	/// the game-over screen, then shows the frame and sleeps.
	/// </summary>
	public void  Run ()
	{
		newGame();

		if(firstRun)
			{		
			//draw the splash screen
			g.DrawImage(splash,new Rectangle(0,33,240,260),new Rectangle(0,0,240,260),GraphicsUnit.Pixel);
			// Holds the splash on the window for three seconds before the first composed frame
			// replaces it.
			Thread.Sleep(3000);
			firstRun = false;
			Devil.dev1 = true;
		
			//center the strings
			SizeF strikeSize = g.MeasureString(strikeString, scoreFont);
			SizeF spareSize = g.MeasureString(spareString, scoreFont);
			SizeF pushSize = g.MeasureString(pushbuttonString, readyFont);
			SizeF highSize = g.MeasureString(highscoreString, highscoreFont);
			SizeF soundOnSize = g.MeasureString(soundOn,readyFont);
			SizeF soundOffSize = g.MeasureString(soundOff,readyFont);
			SizeF readySize = g.MeasureString(readyString, readyFont);
			SizeF goSize = g.MeasureString(gameoverString, gameoverFont);
			// Centring example: with the form 248 wide and a string 100 wide, x = (248 - 100) / 2
			// = 74.
			strikex = (Size.Width - (int)strikeSize.Width)/2;
			sparex = (Size.Width - (int)spareSize.Width)/2;
			gameoverx = (Size.Width - (int)goSize.Width)/2;
			pushx = (Size.Width - (int)pushSize.Width)/2;
			highx = (Size.Width - (int)highSize.Width)/2;
			soundonx = (Size.Width - (int)soundOnSize.Width)/2;
			soundoffx = (Size.Width - (int)soundOffSize.Width)/2;
			readyx = (Size.Width - (int)readySize.Width)/2;
			}

		//refresh animation based on time passed
		int next = Environment.TickCount; 

		while (Thread.CurrentThread == animate)
			{
			bowlVector.update();
			bowlVector.draw(offGrfx);
			
			if (jump1 == true)
				{
				// Ticks are 100 ns units; subtracting a fixed offset and dividing gives
				// milliseconds, and only differences are compared, so the offset cancels.
				jumptime = (DateTime.Now.Ticks - 621355968000000000) / TimeSpan.TicksPerMillisecond;
				// NextDouble is in [0, 1), so t is 2000 to 3999 ms, or 1000 ms right after play
				// resumes.
				t = 2000 + (int)(Random.NextDouble()*2000);
				if (firstJump == true)
					t = 1000;
				jump1 = false;
				jump2 = true;
				}
			
			if (jump2 == true)
				{
				// Counts hidden pins so the pick loop stops retrying once all ten are down; then
				// the first random pick gets the jump anyway.
				int down = 0;
				for (int i = 0; i < 10; i++)
					{
					if (pins[i].hidden == true)
						{
						down ++;
						}
					}

				if (((DateTime.Now.Ticks - 621355968000000000) / TimeSpan.TicksPerMillisecond - jumptime) > t)
					{
					// Truncating NextDouble times 10 gives 0 to 9; it is redrawn until a standing
					// pin turns up.
					int pin = (int)(GameCanvas.Random.NextDouble()*10);
					while(pins[pin].hidden == true && down < 10)
						{
						pin = (int)(Random.NextDouble()*10);
						}
					pins[pin].jump = true;
					jump2 = false;
					firstJump = false;
					// Another jump is scheduled only if no throw result is pending; otherwise
					// jumps resume when newLevel3 ends.
					if (newLevel == false)
						jump1 = true;
					}
				}
			// Handles each raise of newLevel once: stops pin jumps, hides the aiming dot, stamps
			// time, blocks launches and picks the waits from the throw result.
			if (newLevel == true)
				{
				jump1 = false;
				jump2 = false;
				bd.hide();
				time = (DateTime.Now.Ticks - 621355968000000000) / TimeSpan.TicksPerMillisecond;
				newLevel2 = true;
				// While true, OnKeyDown will not launch; the end of newLevel3 clears it.
				Ball.rolling = true;
				newLevel = false;
				
				if (strike == true)
					{
					// Example: a strike on the tenth frame's first throw (throwNumber 1) sets
					// strikebonus, so the coming reset keeps the tenth frame open.
					if (frameNumber == 10 && BowlVector.throwNumber < 3)
						strikebonus = true;
					// throwNumber is 1 after the first launch, so throw 1 marks column 0, throw 2
					// column 1, and a tenth-frame throw 3 the extra box frames[9,2].
					setText(frames[frameNumber-1, BowlVector.throwNumber-1], "X");
					// resetDelay is when the pins reset and resumeDelay is when play resumes, in ms
					// from time. A strike or spare shortens both by a second.
					resetDelay = 2000;
					resumeDelay = 4000;
					}
				else if (spare == true)
					{
					// A tenth-frame spare also grants a throw, reusing strikebonus.
					if (frameNumber == 10)
						strikebonus = true;
					resetDelay = 2000;
					resumeDelay = 4000;
					setText(frames[frameNumber-1, BowlVector.throwNumber-1], "/");
					}
				else
					{
					resetDelay = 3000;
					resumeDelay = 5000;
					};
				}

			if (newLevel2 == true)
				{
				if (strike == true)
					offGrfx.DrawString(strikeString,scoreFont,blackBrush,strikex,160);
				else if (spare == true)
					offGrfx.DrawString(spareString,scoreFont,blackBrush,sparex,160);
				// Fires 1700 ms before the pins reset: 300 ms after time for a strike or spare,
				// 1300 ms otherwise.
				if (playYeah)
					if (((DateTime.Now.Ticks - 621355968000000000) / TimeSpan.TicksPerMillisecond - time) > resetDelay-1700)
						{
						ohYeah.Play();
						playYeah = false;
						}
				// Once resetDelay has passed, all ten pins return to their rack points, stop and
				// reappear.
				if (((DateTime.Now.Ticks - 621355968000000000) / TimeSpan.TicksPerMillisecond - time) > resetDelay)
					{
					pins[0].setPosition(p0);
					pins[1].setPosition(p1);
					pins[2].setPosition(p2);
					pins[3].setPosition(p3);
					pins[4].setPosition(p4);
					pins[5].setPosition(p5);
					pins[6].setPosition(p6);
					pins[7].setPosition(p7);
					pins[8].setPosition(p8);
					pins[9].setPosition(p9);
					for (int i = 0; i < 10; i++)
						{
						pins[i].Velocity = stop;
						pins[i].show();
						}
					// With a bonus pending, frameNumber and throwNumber stay, so the next launch
					// counts as the tenth frame's next throw; otherwise throwNumber restarts at 0
					// and the frame advances.
					if (strikebonus == true)
						{
						}
					else
						{
						BowlVector.throwNumber = 0;
						frameNumber++;
						}
					newLevel2 = false;
					newLevel3 = true;
					strikebonus = false;
					strike = false;
					spare = false;

					frameString = "Frame " + frameNumber;
					// Two throws already taken in the tenth frame means the next one is the bonus.
					if(frameNumber == 10 && BowlVector.throwNumber == 2)
						frameString = "Bonus Throw";
					SizeF frameSize = g.MeasureString(frameString,readyFont);	
					framex = (Size.Width - (int)frameSize.Width)/2;
					}
				}
			

			// At frameNumber 11 the ready prompt is skipped, leaving only the game-over text.
			if (newLevel3 == true && frameNumber < 11)
				{
				offGrfx.DrawString(readyString,readyFont,blackBrush,readyx,160);		
				offGrfx.DrawString(frameString,readyFont,blackBrush,framex,184);		

				// After resumeDelay the dot restarts at the left edge moving right by 10, launches
				// are allowed again and pin jumps restart with the 1000 ms first delay.
				if (((DateTime.Now.Ticks - 621355968000000000) / TimeSpan.TicksPerMillisecond - time) > resumeDelay)
					{
					newLevel3 = false;
					Ball.rolling = false;
					bd.dotspeed = 0;
					bd.setPosition(new Point(0,220));
					bd.Velocity = new Point(10,0);
					bd.show();
					firstJump = true;
					jump1 = true;
					}
				}
			// A one-shot request from Left or Right that starts a 1000 ms display of the current
			// sound setting.
			if (sound1 == true)
				{
				soundtime = (DateTime.Now.Ticks - 621355968000000000) / TimeSpan.TicksPerMillisecond;
				sound1 = false;
				sound2 = true;
				}
			if (sound2 == true)
				{
				if (sound == true)
					offGrfx.DrawString(soundOn,readyFont,blackBrush,soundonx,120);		
				else
					offGrfx.DrawString(soundOff,readyFont,blackBrush,soundoffx,120);		
				if (((DateTime.Now.Ticks - 621355968000000000) / TimeSpan.TicksPerMillisecond - soundtime) > 1000)
					sound2 = false;
				}			

			

			// Repeats on every pass until a restart; after one save highScore equals the score, so
			// the file is written once per new record.
			if (frameNumber == 11)
				{
				if(BowlVector.theScore > highScore)
					{
					highScore = BowlVector.theScore;
					writeHighScore();
					}
				gameover = true;	
				offGrfx.DrawString(gameoverString,gameoverFont,blackBrush,gameoverx,120);		
				offGrfx.DrawString(pushbuttonString,readyFont,blackBrush,pushx,158);		
				offGrfx.DrawString(highscoreString,highscoreFont,blackBrush,highx,178);	
				string highString = "" + highScore;
				SizeF highSize = g.MeasureString(highString, highscoreFont);	
				int highScorex = (Size.Width - (int)highSize.Width)/2;
				offGrfx.DrawString(highString,highscoreFont,blackBrush,highScorex,195);		
				}

			// Copies the composed 240x260 area to the window, below the 33-pixel score strip.
			g.DrawImage(offImage,new Rectangle(0,33,240,260),new Rectangle(0,0,240,260),GraphicsUnit.Pixel);
			
			//delays animation to keep sync
			Thread.Sleep(Math.Max(0, next + 71 - Environment.TickCount));
			// next is taken after the sleep, so each pass lasts about 71 ms when its work is
			// shorter, with no sleep when the work takes longer.
			next = Environment.TickCount;
			}
	}

	/// <summary>
	/// Enter, Space and Up act as one button: restart after game over, otherwise launch if no ball
	/// is rolling. Left and Right switch sound off and on.
	/// </summary>
	protected override void OnKeyDown (KeyEventArgs e)
	{
		//check to see if key pressed is the space
		//if so, wee need to move the ball
		switch(e.KeyData)
		{
			case Keys.Enter:
			case Keys.Space:
			case Keys.Up:
				// Restart: frameNumber 0 plus newLevel makes Run's reset pass raise the frame to 1
				// and show the ready prompt.
				if (gameover == true)
					{
					BowlVector.hit = false;
					gameover = false;
					frameNumber = 0;
					resetScore();
					strikebonus = false;
					jump1 = true;
					firstJump = true;
					newLevel3 = false;
					newLevel = true;
					}
				else if (Ball.rolling == false)
					{
					// Stopping the dot fixes the aim; the ball starts 10 pixels left of the dot's
					// position.
					bd.Velocity = stop;
					Ball.size = 40;
					Ball.startPoint = 180;
					Ball.rolling = true;
					ball.show();
					ball.position.X = bd.position.X - 10;
					ball.position.Y = bd.position.Y;
					ball.Velocity = ballVel;
					if (sound == true)
						ballSnd.Play(Sound.PlaySoundType.Async);
					BowlVector.hit = false;
					// Counts this throw: 1 or 2 in normal frames, up to 3 in the tenth.
					BowlVector.throwNumber ++;
					}
					break;
			case Keys.Left:
					sound = false;
					sound1 = true;
					break;
			case Keys.Right:
					sound = true;
					sound1 = true;
					break;
			case Keys.Down:
					break;
                        case Keys.PageUp:
					break;
			case Keys.PageDown:
					break;
                        case Keys.End:
					break;
                        case Keys.Home:
					break;
		}
		base.OnKeyDown(e);
	}
	
    public void actionPerformed(Object sender, EventArgs e)
	{
		// Puts keyboard focus back on the form so OnKeyDown keeps receiving keys.
		Focus();
	}
	
	public void mouseClicked(Object sender, EventArgs e)
	{
	}
	
	public void mouseReleased(Object sender, MouseEventArgs e)
	{
	}
	
	public void mousePressed(Object sender, MouseEventArgs e)
	{
	}
	
	public void mouseEntered(Object sender, EventArgs e)
	{
	}
	
	public void mouseExited(Object sender, EventArgs e)
	{
	}
	
	/// <summary>
	/// Sets the start flags so Run's first pass treats the game as a new level, then builds fresh
	/// pins, dot, devil and ball.
	/// </summary>
	internal virtual void newGame()
	{
		jump1 = true;
		firstJump = true;
		newLevel = true;
		firstRun = true;

		//set up pins and their orignal locations
		pins[0] = new Pin(this, p0, 27);
		pins[1] = new Pin(this, p1, 28);
		pins[2] = new Pin(this, p2, 29);
		pins[3] = new Pin(this, p3, 30);
		pins[4] = new Pin(this, p4, 29);
		pins[5] = new Pin(this, p5, 28);
		pins[6] = new Pin(this, p6, 27);
		pins[7] = new Pin(this, p7, 25);
		pins[8] = new Pin(this, p8, 26);
		pins[9] = new Pin(this, p9, 25);
		
		//set up all other objects
		bd = new BlueDot(this);
		ImageBackground bg = new ImageBackground (this, back);
		// Every sprite is added to bowlVector, so its update and draw in Run drive them all.
		bowlVector = new BowlVector(bg,this,pins,bd); 
		devil = new Devil(this);
		bowlVector.add(devil);

		for (int i = 0; i < 10; i++)
			bowlVector.add(pins[i]);
		
		bowlVector.add(bd);
		ball = new Ball (this, bd, pins, bowlVector, devil);
		bowlVector.add(ball);
	}
	
	protected override void OnClosing(CancelEventArgs e) 
	{
		// Application.Exit raises Closing again on this form; only the first pass goes on.
		if (!running) return;
		// Stopping first ends Run's loop before the application exits.
		Stop();
		running = false;
		Application.Exit();
	}
	//general closing of the application by pressing the cancel (x) button
	protected override void OnClosed(EventArgs e)
	{
		// Stop has no effect once animate is already null.
		Stop();
		Application.Exit();
	}
	
	
	/// <summary>
	/// This method is called from within the constructor to initialize the form.
	/// </summary>
	private void InitComponent()
	{
		// Black strip over the top 33 pixels, matching the y offset at which Run draws the game.
		Panel panel1 = new Panel();
		panel1.Size = new Size(240, 33);
		panel1.BackColor = System.Drawing.Color.Black;
		panel1.SendToBack();

		// Sized for 13 frames by 3 throws; only frames 0 to 9 get labels, and only frame 9 gets a
		// third box.
		frameScores = new int[13,3];
		frameScoreTotal = new int[13];
		frames = new Label[13,3];
		frameTotal = new Label[13];

		// Boxes are 10 wide on an 11-pixel pitch, so frame i throw j sits at 5 + 22i + 11j; frame
		// 9 throw 1 lands at 214 and the third box at 225.
		int x = 5;
		for (int i = 0; i < 10; i++)
			{
			for (int j = 0; j < 2; j++)
				{
				frames[i,j] = new Label();
				frames[i,j].BackColor = System.Drawing.Color.White;
				frames[i,j].Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
				frames[i,j].Location = new System.Drawing.Point(x,1);
				frames[i,j].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				frames[i,j].Size = new System.Drawing.Size(10,15);
				frames[i,j].Text = "0";
				Controls.Add(frames[i,j]);
				x += 11;
				}
			}
		frames[9,2] = new Label();
		frames[9,2].BackColor = SystemColors.ControlLightLight;
		frames[9,2].Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		frames[9,2].Location = new System.Drawing.Point(225,1);
		frames[9,2].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		frames[9,2].Size = new System.Drawing.Size(10,15);
		frames[9,2].Text = "0";
		Controls.Add(frames[9,2]);


		// Totals are 21 wide on a 22-pixel pitch, one under each pair of boxes; the tenth is 32
		// wide at 203, spanning all three tenth-frame boxes.
		x = 5;
		for (int i = 0; i < 9; i++)
			{
			frameTotal[i] = new Label();
			frameTotal[i].BackColor = SystemColors.ControlLightLight;
			frameTotal[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			frameTotal[i].Location = new System.Drawing.Point(x,17);
			frameTotal[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			frameTotal[i].Size = new System.Drawing.Size(21,15);
			frameTotal[i].Text = "0";
			Controls.Add(frameTotal[i]);
			x += 22;
			}

		frameTotal[9] = new Label();
		frameTotal[9].BackColor = SystemColors.ControlLightLight;
		frameTotal[9].Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		frameTotal[9].Location = new System.Drawing.Point(203,17);
		frameTotal[9].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		frameTotal[9].Size = new System.Drawing.Size(32,15);
		frameTotal[9].Text = "0";
		Controls.Add(frameTotal[9]);
		// Added after the labels, so it is lowest in the z-order and the labels draw over it.
		Controls.Add(panel1);
	}

	private void OnLoad(Object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Construction already shows the form and starts the animation thread; Application.Run then
	/// pumps messages until Exit.
	/// </summary>
	public static void Main(string[] args)
	{
		GameCanvas myMain = new GameCanvas();
		Application.Run (myMain);
	}

	private void GameCanvas_Load(Object sender, EventArgs e)
	{
	}

        void InitBlock()
        {
                Text                  = "Egg Bowl 1.0";
                BackColor             = Color.White;
                WindowState           = FormWindowState.Normal;
                // Draws straight onto the window from the animation thread; offImage is 240x320,
                // though Run copies only its top 240x260.
                g                     = CreateGraphics();
                offImage              = new Bitmap (240, 320);
                offGrfx               = Graphics.FromImage(offImage);
                MinimizeBox           = false;
                MainMenu1             = new MainMenu ();
                Menu                  = MainMenu1;
		scoreFont                             = new Font("Helvetica", 24, FontStyle.Regular);
		readyFont                             = new Font("Helvetica", 16, FontStyle.Regular);
		gameoverFont                          = new Font("Helvetica", 30, FontStyle.Regular);
		highscoreFont                         = new Font("Helvetica", 12, FontStyle.Regular);
		gameoverString = "Game Over";
		pushbuttonString = "Push Button to Play";
		highscoreString = "High Score:";
	}
}

using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One window for every test: its animation thread is stopped and waited for, so only the tests
// change the shared static state. A Lane joins the sprites as GameCanvas.newGame does.
public class Lane
{
	public static readonly GameCanvas Canvas = StoppedCanvas();

	public Pin[] pins = new Pin[10];
	public BlueDot bd;
	public Devil devil;
	public Ball ball;
	public BowlVector bv;

	static GameCanvas StoppedCanvas()
	{
		GameCanvas c = new GameCanvas();
		Thread t = (Thread)typeof(GameCanvas).GetField("animate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
		c.stop();
		t.Join();
		return c;
	}

	public Lane()
	{
		Point[] p = { GameCanvas.p0, GameCanvas.p1, GameCanvas.p2, GameCanvas.p3, GameCanvas.p4,
			GameCanvas.p5, GameCanvas.p6, GameCanvas.p7, GameCanvas.p8, GameCanvas.p9 };
		int[] z = { 27, 28, 29, 30, 29, 28, 27, 25, 26, 25 };
		for (int i = 0; i < 10; i++)
			pins[i] = new Pin(Canvas, p[i], z[i]);
		bd = new BlueDot(Canvas);
		bv = new BowlVector(new Background(Canvas), Canvas, pins, bd);
		devil = new Devil(Canvas);
		bv.add(devil);
		for (int i = 0; i < 10; i++)
			bv.add(pins[i]);
		bv.add(bd);
		ball = new Ball(Canvas, bd, pins, bv, devil);
		bv.add(ball);

		BowlVector.collide = BowlVector.gutter = BowlVector.hit = BowlVector.devilhit = false;
		Ball.sendtogutter = false;
		GameCanvas.strike = GameCanvas.spare = GameCanvas.strikebonus = false;
		Devil.dev1 = Devil.dev2 = Devil.dev3 = Devil.dev4 = false;
		BowlVector.throwNumber = 0;
		GameCanvas.frameNumber = 1;
		Array.Clear(Canvas.frameScores, 0, Canvas.frameScores.Length);
	}

	// Releases the ball as a key press does, from x on the dot's line.
	public void Throw(int x, int y, Point velocity)
	{
		Ball.rolling = true;
		ball.show();
		ball.setPosition(new Point(x, y));
		ball.Velocity = velocity;
		BowlVector.throwNumber++;
	}

	public void Roll()
	{
		for (int i = 0; i < 100 && Ball.rolling; i++)
			bv.update();
		Assert.False(Ball.rolling);
	}

	public int Down()
	{
		int down = 0;
		foreach (Pin pin in pins)
			if (pin.hidden)
				down++;
		return down;
	}

	// Stands the rack again, as GameCanvas does after each frame.
	public void Rack()
	{
		foreach (Pin pin in pins)
			pin.show();
	}

	// Knocks the first n pins of the rack and scores the throw, as the end of a roll does.
	public void Knock(int n)
	{
		for (int i = 0; i < n; i++)
			pins[i].hide();
		BowlVector.throwNumber++;
		bv.setScore();
	}
}

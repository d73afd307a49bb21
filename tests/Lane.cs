using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One window for every test: its animation thread is stopped and waited for, so only the tests
// change the shared static state. A Lane is the lane that GameCanvas.newGame joins.
public class Lane
{
	public static readonly GameCanvas Canvas = StoppedCanvas();

	public Pin[] pins;
	public BlueDot bd;
	public Devil devil;
	public Ball ball;
	public BowlVector bv;

	static GameCanvas StoppedCanvas()
	{
		GameCanvas c = new GameCanvas();
		Thread t = Field<Thread>("animate", c);
		c.Stop();
		t.Join();
		return c;
	}

	static T Field<T>(string name, GameCanvas c = null)
	{
		return (T)typeof(GameCanvas).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c ?? Canvas);
	}

	public Lane()
	{
		Canvas.newGame();
		pins = Field<Pin[]>("pins");
		bd = Field<BlueDot>("bd");
		devil = Field<Devil>("devil");
		ball = Field<Ball>("ball");
		bv = Field<BowlVector>("bowlVector");

		BowlVector.collide = BowlVector.gutter = BowlVector.hit = BowlVector.devilhit = false;
		Ball.sendtogutter = false;
		GameCanvas.strike = GameCanvas.spare = GameCanvas.strikebonus = false;
		Devil.dev1 = Devil.dev2 = Devil.dev3 = Devil.dev4 = false;
		BowlVector.throwNumber = 0;
		GameCanvas.frameNumber = 1;
		Array.Clear(Canvas.frameScores, 0, Canvas.frameScores.Length);
	}

	// Releases the ball as a key press does, from (x, y).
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

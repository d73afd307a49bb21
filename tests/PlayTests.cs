/*
 * Drives throws on a fresh Lane, whose constructor resets the shared statics, and checks pins
 * down, eggs, gutter and devil paths, frame labels, bonus scoring, the high-score file and a
 * restart.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class PlayTests
{
	[Fact]
	public void ThrowRollsUpTheLaneAndScoresThePinsDown()
	{
		Lane lane = new Lane();
		lane.Throw(104, 220, GameCanvas.ballVel);
		lane.Roll();
		Assert.InRange(lane.Down(), 1, 10);
		Assert.Equal(lane.Down(), Lane.Canvas.frameScores[0, 0]);
		Assert.Equal("" + lane.Down(), Lane.Canvas.frames[0, 0].Text);
		Assert.Equal(Ball.ballpos, lane.ball.getPosition().Location);
	}

	[Fact]
	public void HeadPinTopplesItsDiagonalButNotAJumpingPin()
	{
		Lane lane = new Lane();
		lane.pins[1].jump = true;
		// With no velocity the ball stays at (114, 80); pin 1 was set jumping, so it stays up and
		// eggRight1 stays hidden.
		lane.Throw(114, 80, new Point(0, 0));
		lane.bv.update();
		Assert.True(lane.pins[3].hidden && lane.pins[2].hidden && lane.pins[0].hidden);
		Assert.False(lane.pins[1].hidden);
		Assert.Equal(3, lane.Down());
		Assert.False(lane.bv.eggRight3.hidden || lane.bv.eggLeft2.hidden || lane.bv.eggLeft0.hidden);
		Assert.True(lane.bv.eggRight1.hidden);
		Assert.Equal(BowlVector.upright, lane.bv.eggRight3.Velocity);
	}

	[Fact]
	public void BallPastTheLeftLineRunsDownTheGutterAndHitsNoPin()
	{
		Lane lane = new Lane();
		lane.Throw(74, 22, GameCanvas.ballVel);
		lane.bv.update();
		Assert.Equal(Ball.gutterRight, lane.ball.Velocity);
		lane.Roll();
		Assert.Equal(0, lane.Down());
	}

	[Fact]
	public void DevilSendsTheBallTheWayItWalks()
	{
		Lane lane = new Lane();
		lane.devil.setPosition(new Point(100, 100));
		lane.devil.Velocity = Devil.left;
		lane.devil.show();
		Devil.dev1 = true;
		lane.Throw(100, 110, GameCanvas.ballVel);
		// The first update meets the devil and sets sendtogutter; only the second turns it into
		// sendLeft, the devil's own direction.
		lane.bv.update();
		Assert.True(Ball.sendtogutter);
		lane.bv.update();
		Assert.Equal(Ball.sendLeft, lane.ball.Velocity);
		Assert.True(lane.ball.Velocity.X < 0);
	}

	[Fact]
	public void ScoreGameAddsStrikeAndSpareBonuses()
	{
		Lane lane = new Lane();
		int[,] s = Lane.Canvas.frameScores;
		s[0, 0] = 10; s[1, 0] = 10; s[2, 0] = 7;
		lane.bv.scoreGame();
		// 27 is the strike's 10 plus its next two throws, 10 and 7; below, 13 is the spare's 10
		// plus 3.
		Assert.Equal(27, BowlVector.theScore);

		lane = new Lane();
		s[0, 0] = 6; s[0, 1] = 4; s[1, 0] = 3;
		lane.bv.scoreGame();
		Assert.Equal(13, BowlVector.theScore);
	}

	[Fact]
	public void SetScoreRecordsEachThrowOfAFrame()
	{
		Lane lane = new Lane();
		lane.Knock(3);
		Assert.Equal("3", Lane.Canvas.frames[0, 0].Text);
		lane.Knock(8);
		// Knock hides the first n pins, so 8 are now down and setScore records 8 - 3 = 5.
		Assert.Equal(5, Lane.Canvas.frameScores[0, 1]);
		Assert.Equal("8", Lane.Canvas.frameTotal[0].Text);

		lane = new Lane();
		lane.Knock(4);
		lane.Knock(10);
		Assert.True(GameCanvas.spare);
		Assert.Equal(6, Lane.Canvas.frameScores[0, 1]);

		lane = new Lane();
		GameCanvas.frameNumber = 10;
		lane.Knock(10);
		Assert.True(GameCanvas.strike);
		lane.Rack();
		lane.Knock(6);
		Assert.True(GameCanvas.strikebonus);
		lane.Rack();
		lane.Knock(9);
		// Tenth frame: 10 + 6 + 9 = 25, with the rack stood again before each bonus throw.
		Assert.Equal("25", Lane.Canvas.frameTotal[9].Text);

		// A roll ends on the animation thread, which hands the label changes to the window's.
		lane = new Lane();
		Exception error = null;
		Thread animate = new Thread(() => { try { lane.Knock(3); } catch (Exception e) { error = e; } });
		// WinForms now throws if a control is touched off its creating thread; the catch keeps
		// that in error, and the flag is reset before asserting.
		Control.CheckForIllegalCrossThreadCalls = true;
		animate.Start();
		animate.Join();
		Control.CheckForIllegalCrossThreadCalls = false;
		// Pumps messages so the handed-over label change lands before Text is read.
		Application.DoEvents();
		Assert.Null(error);
		Assert.Equal("3", Lane.Canvas.frames[0, 0].Text);
	}

	[Fact]
	public void HighScoreIsWrittenAndReadBack()
	{
		string old = Environment.CurrentDirectory;
		// A fresh temp directory holds the relative .eggbowl, and the finally restores the old
		// directory.
		Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		try
		{
			File.WriteAllBytes(".eggbowl", BitConverter.GetBytes(187));
			Lane.Canvas.readHighScore();
			File.Delete(".eggbowl");
			// With the file deleted, the 187 read back can only come from writeHighScore.
			Lane.Canvas.writeHighScore();
			Assert.Equal(187, BitConverter.ToInt32(File.ReadAllBytes(".eggbowl"), 0));

			// A .eggbowl that cannot be opened leaves the game running.
			File.Delete(".eggbowl");
			Directory.CreateDirectory(".eggbowl");
			Lane.Canvas.writeHighScore();
			Lane.Canvas.readHighScore();
		}
		finally
		{
			Environment.CurrentDirectory = old;
		}
	}

	[Fact]
	public void ANewGameScoresOnlyItsOwnThrows()
	{
		Lane lane = new Lane();
		lane.Knock(3);
		lane.Knock(7);
		// The restart after Game Over, then the rack and frame 1 of the new game.
		Lane.Canvas.resetScore();
		lane.Rack();
		BowlVector.throwNumber = 0;
		lane.Knock(10);
		Assert.Equal("10", Lane.Canvas.frameTotal[0].Text);
		lane.Rack();
		BowlVector.throwNumber = 0;
		GameCanvas.frameNumber = 2;
		lane.Knock(3);
		lane.Knock(7);
		// Frame 1's strike adds the new game's 3 and 4 (7 down less 3) for 17; the throws before
		// resetScore count for nothing.
		Assert.Equal("17", Lane.Canvas.frameTotal[0].Text);
	}
}

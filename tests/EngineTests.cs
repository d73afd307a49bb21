/*
 * Checks the sprite engine on the shared stopped window: resource loading, each bounds action of
 * Sprite.update, z order and kill removal in SpriteVector, and a pin's hop.
 */
using System.Collections;
using System.Drawing;
using Xunit;

public class EngineTests
{
	[Fact]
	public void StartLoadsEverySpriteImageAndSound()
	{
		// Reading Lane.Canvas builds the window first, so the arrays are filled before they are
		// counted.
		Assert.NotNull(Lane.Canvas);
		Assert.Equal(4, Ball.image.Length);
		Assert.Single(Pin.image);
		Assert.Equal(6, Devil.image.Length);
		Assert.Equal(8, EggLeft.image.Length);
		Assert.Equal(8, EggRight.image.Length);
		Assert.Single(BlueDot.image);
		foreach (string wav in new[] { "spring-box.wav", "oh-yeah.wav", "cackle.wav", "boing.wav", "roll.wav", "gut.wav" })
			Assert.NotNull(typeof(GameCanvas).Assembly.GetManifestResourceStream(wav));
	}

	[Theory]
	[InlineData(Sprite.BA_WRAP, 195, 80, 10, false)]
	[InlineData(Sprite.BA_BOUNCE, 185, 180, -10, false)]
	[InlineData(Sprite.BA_DIE, 195, 195, 10, true)]
	[InlineData(Sprite.BA_DIE, 150, 160, 10, false)]
	[InlineData(Sprite.BA_STOP, 185, 180, 0, false)]
	public void UpdateAppliesTheBoundsAction(int boundsAction, int x, int newX, int newVelocityX, bool killed)
	{
		Sprite s = new Sprite(Lane.Canvas, Ball.image, 0, 1, 0, new Point(x, 50), new Point(10, 0), 0, boundsAction);
		s.Bounds = new Rectangle(100, 0, 100, 100);
		BitArray action = s.update();
		Assert.Equal(killed, action.Get(Sprite.SA_KILL));
		Assert.Equal(new Point(newX, 50), s.getPosition().Location);
		Assert.Equal(newVelocityX, s.Velocity.X);
	}

	[Fact]
	public void AddKeepsZOrderAndUpdateDropsAKilledSprite()
	{
		SpriteVector v = new SpriteVector(new Background(Lane.Canvas));
		int[] z = { 5, 1, 3, 9, 3 };
		for (int i = 0; i < z.Length; i++)
			v.add(new Sprite(Lane.Canvas, Ball.image, 0, 1, 0, new Point(i * 25, 100), new Point(0, 0), z[i], Sprite.BA_DIE));
		for (int i = 1; i < v.Count; i++)
			Assert.True(((Sprite)v[i - 1]).ZOrder <= ((Sprite)v[i]).ZOrder);

		// Once sorted, index 2 holds a sprite with z 3; a 400 px drop takes it out of bounds, so
		// update kills it.
		Sprite leaving = (Sprite)v[2];
		leaving.Velocity = new Point(0, 400);
		v.update();
		Assert.Equal(4, v.Count);
		Assert.DoesNotContain(leaving, v.ToArray());
	}

	[Fact]
	public void PinHopLandsWhereItTookOff()
	{
		Pin pin = new Lane().pins[3];
		pin.jump = true;
		pin.update();
		Assert.True(pin.isJumping);
		Assert.True(pin.getPosition().Y < GameCanvas.p3.Y);
		// The first update lifted the pin 3 px, and seven more finish 4 steps up and 4 down, 12 px
		// each way; the limit of 20 only caps the loop.
		for (int i = 0; i < 20 && pin.isJumping; i++)
			pin.update();
		Assert.False(pin.isJumping);
		Assert.Equal(GameCanvas.p3, pin.getPosition().Location);
	}
}

/*
 * Builds a 240x33 score strip as a single control: two throw boxes for each of ten frames, a third
 * box for the tenth, and a total label under each frame, plus matching integer arrays for throw
 * scores and totals. The layout matches the labels GameCanvas builds on its own form, shifted 4
 * pixels left.
 */
using System.Drawing;
using System.Windows.Forms;

//=========================================================
// class ScorePanel - 
//
public class ScorePanel : Control
{
	internal Label[,] frames;
	internal Label[] frameTotal;
	
	internal int[,] frameScores;
	internal int[] frameScoreTotal;

 /// <summary>
	/// Class Constructor
	/// </summary>
	public ScorePanel()
	{
		//set up scorepanel
		Size = new Size(240,33);

		// Sized for 13 frames by 3 throws; only frames 0 to 9 get labels.
		frameScores = new int[13,3];
		frameScoreTotal = new int[13];
		frames = new Label[13,3];
		frameTotal = new Label[13];

		// Boxes sit at 1 + 22i + 11j, so the tenth frame's pair lands at 199 and 210 and its third
		// box at 221.
		int x = 1;
		
		for (int i = 0; i < 10; i++)
			{
			for (int j = 0; j < 2; j++)
				{
				frames[i,j] = new Label();
				frames[i,j].BackColor = Color.White;
				frames[i,j].Font = new Font("Microsoft Sans Serif",7);
				frames[i,j].Location = new Point(x,1);
				frames[i,j].TextAlign = ContentAlignment.MiddleCenter;
				frames[i,j].Size = new Size(10,15);
				frames[i,j].Text = "0";
				Controls.Add(frames[i,j]);
				x += 11;
				}
			}
		frames[9,2] = new Label();
		frames[9,2].BackColor = SystemColors.ControlLightLight;
		frames[9,2].Font = new Font("Microsoft Sans Serif",7);
		frames[9,2].Location = new Point(221,1);
		frames[9,2].TextAlign = ContentAlignment.MiddleCenter;
		frames[9,2].Size = new Size(10,15);
		frames[9,2].Text = "0";
		Controls.Add(frames[9,2]);


		// Totals sit at 1 + 22i under each pair; the tenth is 32 wide from 199, spanning all three
		// tenth-frame boxes.
		x = 1;
		for (int i = 0; i < 9; i++)
			{
			frameTotal[i] = new Label();
			frameTotal[i].BackColor = SystemColors.ControlLightLight;
			frameTotal[i].Font = new Font("Microsoft Sans Serif",7);
			frameTotal[i].Location = new Point(x,17);
			frameTotal[i].TextAlign = ContentAlignment.MiddleCenter;
			frameTotal[i].Size = new Size(21,15);
			frameTotal[i].Text = "0";
			Controls.Add(frameTotal[i]);
			x += 22;
			}

		frameTotal[9] = new Label();
		frameTotal[9].BackColor = SystemColors.ControlLightLight;
		frameTotal[9].Font = new Font("Microsoft Sans Serif",7);
		frameTotal[9].Location = new Point(199,17);
		frameTotal[9].TextAlign = ContentAlignment.MiddleCenter;
		frameTotal[9].Size = new Size(32,15);
		frameTotal[9].Text = "0";
		Controls.Add(frameTotal[9]);
		SendToBack();
	}
}
